using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
	/// <summary>
	///   Encapsulates a parameter form for the time domain extraction.
	/// </summary>
	[ToolboxItem(  false )]
	public partial class TimeDomainExtractionPane : ParameterBasePane
	{
		
		private const int DEFAULT_MIN_WIDTH = 804;
		
		#region  c'tor
			/// <summary>
			///   Initializes a new instance of the <see cref="TimeDomainExtractionPane" /> class.
			/// </summary>
		public TimeDomainExtractionPane()
		{
			// Set before InitializeComponent so that a MinimumSize read during construction
			// reports this width rather than 0. The designer's later MinimumSize assignment stores
			// the same width again.
			MinWidth = DEFAULT_MIN_WIDTH;
			InitializeComponent();
		}
		#endregion

		#region Overriden properties
	
		/// <summary>
		/// Gets or sets the minimum size.
		/// </summary>
		/// <value>
		/// The minimum size.
		/// </value>
		public override Size MinimumSize
		{
			get
			{
				// The height follows the bottom edge of the variable setup, so the height given to
				// the setter is never reported. For example, Top 500 plus Height 400 gives 900.
				// Before InitializeComponent creates the setup, the height is 0.
				return new Size( MinWidth,
				                 ( m_variableSetup == null ) ? 0 : m_variableSetup.Top + m_variableSetup.Size.Height );
			}
			set
			{
				base.MinimumSize = value;

				// Only the width is kept for the getter. The height stays in the base class.
				MinWidth = value.Width;
			}
		}

		#endregion 
		
		/// <summary>
		/// The minimum observed width permitted to draw this view.
		/// </summary>
		public int MinWidth
		{
			get;
			set;
		}
	
		#region Override methods
			/// <summary>
			///   Enable or diable controls on this pane depending on the current access rights.
			/// </summary>
		public override void ApplyAccessRights()
		{
			base.ApplyAccessRights();

			// The variable setup enforces the roles of its own controls. The base call does not
			// cover them.
			m_variableSetup.ApplyAccessRights();
		}

		#endregion

		#region Protected methods

			/// <summary>
			///   Bind the parameters from the underlying Configuration object to this form.
			/// </summary>
		 protected override void BindParameters()
		 {
			 // The rectifier items must exist before base.BindParameters pushes RectifierType into
			 // the combo box, or there is no item for the value to select.
			 PopulateCbxRectifier();
			 var extractionProcessing = GetObject< XmcTimeDomainExtraction >();
			 // Sampling settings and the variable setup are bound directly. The registered
			 // controls are bound only by the base call at the end.
			 m_samplingSettings.Bind( extractionProcessing.ProcessingBlock );
			 m_variableSetup.ExtractionProcessing = extractionProcessing;
			
			 base.BindParameters();
		 }
		 
			/// <summary>
			///   Unbind the parameters from the underlying Configuration object of this form.
			/// </summary>
		protected override void UnbindParameters()
		{
			// The base unbinding runs first, so the controls are detached before their items and
			// extraction object are removed below.
			base.UnbindParameters();
			
			m_samplingSettings.Unbind();
			
			// Every bind appends all supported rectifiers. Without clearing, each rebind would
			// duplicate the list.
			m_cbxRectifier.ListBoxItems.Clear();
			m_variableSetup.ExtractionProcessing = null;
		}
			/// <summary>
			///   Register the editable controls of this form with the controls manager.
			/// </summary>
		protected override void RegisterControls()
		{
			Type type = typeof( XmcTimeDomainExtraction );

			ControlsManager.RegisterControl( m_txtName,
			                                 "Name",
			                                 type,
			                                 BindingType.ReadWrite,
			                                 LantariaRole.Installer );

			// State is the only field here that the Manufacturer role may also edit.
			ControlsManager.RegisterControl( m_edbState,
			                                 "State",
			                                 type,
			                                 BindingType.ReadWrite,
			                                 LantariaRole.Installer,
			                                 LantariaRole.Master );
			
			ControlsManager.RegisterControl( m_cbxRectifier,
			                                 "RectifierType",
			                                 type,
			                                 BindingType.ReadWrite,
			                                 LantariaRole.Installer );

			// The variable setup registers its controls with the same manager, so they follow the
			// same access rules.
			m_variableSetup.RegisterControls( ControlsManager );
		}

			/// <summary>
			/// Populate the rectifier combo box.
			/// </summary>
			private void PopulateCbxRectifier()
			{
				// The combo box is sorted, so items are shown by name, not in SupportedRectifiers
				// order. Tag keeps the Rectifier object itself.
				foreach( Rectifier rectifier in XmcTimeDomainExtraction.SupportedRectifiers )
				{
					var item = new NListBoxItem
					           {
					           	Text = rectifier.Name,
					            	Tag = rectifier
					           };
					m_cbxRectifier.ListBoxItems.Add( item );
				}
			}

			/// <summary>
			/// Callback when the selected rectifier type changes.
			/// </summary>
			/// <param name="sender"> Ignored. </param>
			/// <param name="args"> Ignored. </param>
			private void OnRectifierValueChanged( IBindable sender, BindableValueChangedArgs args )
			{
				// each overall value depends on the rectifier type, requiring recalculation
				m_variableSetup.NotifyPhysicalValueChanged();
			}

		#endregion Protected methods

		#region Cleanup
			/// <summary> 
			///   Clean up any resources being used.
			/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
