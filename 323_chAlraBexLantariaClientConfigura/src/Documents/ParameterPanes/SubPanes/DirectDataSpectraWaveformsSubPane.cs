using System;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes.SubPanes
{
	/// <summary>
	/// A sub pane of a Time Domain Waveform view.
	/// </summary>
	public partial class DirectDataSpectraWaveformsSubPane : UserControl
	{
		/// <summary>
		/// Holds the bound object. It is null while nothing is bound.
		/// </summary>
		private XmcDirectDynamicProcessing m_directProcessing;

		#region c'tor

		
		/// <summary>
		/// Initializes a new instance of the <see cref="DirectDataSpectraWaveformsSubPane"/> class.
		/// </summary>
		public DirectDataSpectraWaveformsSubPane()
		{
			InitializeComponent();
		}
	
		#endregion c'tor

		#region Public methods

		/// <summary>
		/// Binds this instance.
		/// </summary>
		public void BindParameters( XmcDirectDynamicProcessing directProcessing )
		{
			m_directProcessing = directProcessing;
			
			// A null object binds nothing. The field is replaced anyway, so an earlier object is
			// dropped without being unbound.
			if( m_directProcessing != null )
			{
				m_grbWaveformDataEntitySetup.BindParameters( directProcessing );
			}
		}

		/// <summary>
		/// Unbinds this instance.
		/// </summary>
		public void UnbindParameters( XmcDirectDynamicProcessing directProcessing )
		{
			// Uses the argument, not the stored field. Callers must pass the instance that was
			// bound.
			m_grbWaveformDataEntitySetup.UnbindParameters( directProcessing );		
			
			m_directProcessing = null;
		}

		/// <summary>
		/// Registers the controls.
		/// </summary>
		public void RegisterControls( IControlsManager controlsManager, Type type, string prefix )
		{
			// Only the waveform setup has registrable controls on this sub-pane.
			m_grbWaveformDataEntitySetup.RegisterControls( controlsManager, type, prefix );
		}

		#endregion Public methods

		#region Cleanup
		
		/// <summary> 
		/// Clean up any resources being used.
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
