/*
 * Edits a boolean constant through a name box, a pair of True and False radio buttons and a
 * description memo. RegisterControls hands each control to the controls manager together with the
 * name of the property it edits.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;

/// <summary>
/// Description of <see cref="DmsXmsiBooleanConstantPane"/>.
/// </summary>
public partial class DmsXmsiBooleanConstantPane : ParameterBasePane
{
	#region Construction and Destruction

	public DmsXmsiBooleanConstantPane()
	{
		InitializeComponent();

		// Each radio button receives the bool that matches its caption.
		m_lantariaRadioButtonFalse.Initialize(false);
		m_lantariaRadioButtonTrue.Initialize(true);
	}

	#endregion
	#region Methods

	protected override void RegisterControls()
	{
		global::ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement.IControlsManager controlsManager = ControlsManager;
		controlsManager.RegisterControl(m_lantariaTextBoxName, nameof(ConfigurationNodeBase.Name));
		// Both buttons are registered to the same Value property, so together they edit a single
		// bool.
		controlsManager.RegisterControl(m_lantariaRadioButtonTrue, nameof(DmsXmsiBooleanConstant.Value));
		controlsManager.RegisterControl(m_lantariaRadioButtonFalse, nameof(DmsXmsiBooleanConstant.Value));
		controlsManager.RegisterControl(m_lantariaMemoBoxDescription, nameof(ConfigurationNodeBase.Description));
	}
	#endregion
}
