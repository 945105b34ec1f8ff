/*
 * Lets a user edit one XmcAuxiliaryDynamicProcessing object through an update-rate time-span box
 * and four child setup controls. BindParameters stores the object, binds its UpdateRate to the box
 * and hands the object to each child. UnbindParameters releases the same links and clears the
 * stored reference. RegisterControls registers the box with the controls manager and forwards the
 * manager, type and prefix to the same four children.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes.SubPanes
{
	/// <summary>
	/// A sub pane of a Time Domain Waveform view.
	/// </summary>
	[ToolboxItem( false )]
	public partial class AuxiliarySpectraWaveformsSubPane : UserControl
	{
		/// <summary>
		/// The bound object; null before the first bind, after a bind with null, and after
		/// UnbindParameters.
		/// </summary>
		private XmcAuxiliaryDynamicProcessing m_auxiliaryProcessing;

		#region c'tor

		
		/// <summary>
		/// Initializes a new instance of the <see cref="AuxiliarySpectraWaveformsSubPane"/> class.
		/// </summary>
		public AuxiliarySpectraWaveformsSubPane()
		{
			InitializeComponent();
		}
	
		#endregion c'tor

		#region Public methods

		/// <summary>
		/// Binds this instance.
		/// </summary>
		public void BindParameters( XmcAuxiliaryDynamicProcessing auxiliaryProcessing )
		{
			m_auxiliaryProcessing = auxiliaryProcessing;
			
			// With a null argument nothing is bound, so the box and the children keep their
			// previous state.
			if( m_auxiliaryProcessing != null )
			{
				Binder.Bind( auxiliaryProcessing, "UpdateRate", m_tsbUpdateRate);
				
				m_grbWaveformDataEntitySetup.BindParameters( auxiliaryProcessing );
				m_grbDynamicAveragingSetup.BindParameters( auxiliaryProcessing );
				m_grbSpectrumDataEntitySetup.BindParameters( auxiliaryProcessing );
				_xmcDemodulationProcessingBlockSetup.BindParameters( auxiliaryProcessing );
			}
		}

		/// <summary>
		/// Unbinds this instance.
		/// </summary>
		public void UnbindParameters( XmcAuxiliaryDynamicProcessing auxiliaryProcessing )
		{
			// Unlike binding, there is no null check here: the argument goes straight to each
			// child and to Binder.Unbind, so callers should pass the object that was bound.
			m_grbSpectrumDataEntitySetup.UnbindParameters( auxiliaryProcessing );
			m_grbDynamicAveragingSetup.UnbindParameters( auxiliaryProcessing );
			m_grbWaveformDataEntitySetup.UnbindParameters( auxiliaryProcessing );
			_xmcDemodulationProcessingBlockSetup.UnbindParameters( auxiliaryProcessing );
			Binder.Unbind( auxiliaryProcessing, "UpdateRate", m_tsbUpdateRate);
			
			m_auxiliaryProcessing = null;
		}

		/// <summary>
		/// Registers the controls.
		/// </summary>
		public void RegisterControls( IControlsManager controlsManager, Type type, string prefix )
		{
			// The key is the prefix plus the property name, e.g. prefix "Aux." gives
			// "Aux.UpdateRate"; the box is registered as ReadOnly for the Installer role.
			controlsManager.RegisterControl( m_tsbUpdateRate, prefix + "UpdateRate", type, BindingType.ReadOnly, LantariaRole.Installer );
			
			m_grbWaveformDataEntitySetup.RegisterControls( controlsManager, type, prefix);
			m_grbDynamicAveragingSetup.RegisterControls( controlsManager, type, prefix);
			m_grbSpectrumDataEntitySetup.RegisterControls( controlsManager, type, prefix );
			_xmcDemodulationProcessingBlockSetup.RegisterControls( controlsManager, type, prefix );
		}

		#endregion Public methods

		#region Cleanup
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
	}
}
