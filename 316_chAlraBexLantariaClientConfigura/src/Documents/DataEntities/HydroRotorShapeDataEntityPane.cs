/*
 * Maps the designer-built editors to properties of the bound rotor-shape entity, each with the
 * role passed at registration, and keeps the minimum and maximum value boxes enabled only while
 * the custom-values checkbox is checked. RegisterControls sets up the mappings, BindParameters
 * runs the base binding and then syncs the enabled state and unit of both value boxes, and the
 * checkbox handler repeats the enabled sync on each change.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities
{
	public partial class HydroRotorShapeDataEntityPane : ParameterBasePane
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HydroRotorShapeDataEntityPane"/> class.
		/// </summary>
		public HydroRotorShapeDataEntityPane() : 
			base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registers the controls.
		/// </summary>
		protected override void RegisterControls() 
		{
			base.RegisterControls();       
			ControlsManager.RegisterControl(m_lantariaTextBoxName, "Name", LantariaAccessRightsDefinitions.LantariaRole.Admin);
			ControlsManager.RegisterControl(m_lantariaMemoBoxDescription, "Description", LantariaAccessRightsDefinitions.LantariaRole.Admin);
			ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, "State", LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Admin);
			// The output ID box is registered without a property name; its three inner bindable
			// objects are bound one by one below, to OutputId, OutputIdValue and DecString.
			ControlsManager.RegisterControl(m_txtOutputId, LantariaAccessRightsDefinitions.LantariaRole.Admin);
			ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledBindableObj, "OutputId");
			ControlsManager.RegisterBindingConsumer(m_txtOutputId.DisabledTextBindableObj, "OutputIdValue");
			ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledTextBindableObj, "DecString");
			ControlsManager.RegisterControl(m_lantariaCheckBoxCustomValues, "HasCustomFdr", LantariaAccessRightsDefinitions.LantariaRole.Admin);
			ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxMaxFdr, "MaxFdr", LantariaAccessRightsDefinitions.LantariaRole.Admin);
			ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxMinFdr, "MinFdr", LantariaAccessRightsDefinitions.LantariaRole.Admin);
		}

		/// <summary>
		/// Binds the parameters.
		/// </summary>
		protected override void BindParameters()
		{
			base.BindParameters();
			// Runs after the base binding step, so the enabled state comes from the checkbox as it
			// stands once that step is done.
			UpdateFdrEnabled(m_lantariaCheckBoxCustomValues.Checked);
			// The pane's object must be a HydroRotorShapeDataEntity here, and both boxes get the
			// same quantity so the minimum and maximum share one unit.
			PhysicalQuantity physicalQuantity = GetObject<HydroRotorShapeDataEntity>().PhysicalQuantity;
			m_lantariaPhysicalValueBoxMinFdr.Properties.PhysicalQuantity = physicalQuantity;
			m_lantariaPhysicalValueBoxMaxFdr.Properties.PhysicalQuantity = physicalQuantity;
		}

        /// <summary>
        /// Called when [LANTARIA check box custom values checked changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnLantariaCheckBoxCustomValuesCheckedChanged(object sender, EventArgs e)
        {
            // Wired to CheckedChanged in InitializeComponent, so toggling the checkbox enables or
            // disables both value boxes straight away.
            UpdateFdrEnabled(m_lantariaCheckBoxCustomValues.Checked);
        }

		/// <summary>
		/// Updates the FDR enabled.
		/// </summary>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		private void UpdateFdrEnabled(bool enabled)
		{
			m_lantariaPhysicalValueBoxMinFdr.Enabled = enabled;
			m_lantariaPhysicalValueBoxMaxFdr.Enabled = enabled;
		}

	}
}
