/*
 * Edits a HydroPoleGapGroup in a configurator pane. RegisterControls links each editor to a group
 * property, with role arguments. BindParameters loads the object fetched by GetObject, and
 * UnbindParameters releases it. The alarm editor is bound and unbound by its own calls, placed
 * around the base calls. The minimum and maximum full-display-range boxes are enabled only while
 * the custom-values check box is ticked, both when binding and on each CheckedChanged.
 */
using System;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities
{
    public partial class HydroPoleDataEntityGroupPane : ParameterBasePane
    {
        public HydroPoleDataEntityGroupPane()
        {
            InitializeComponent();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_lantariaTextBoxName, nameof(HydroPoleGapGroup.Name), LantariaRole.Service);
            ControlsManager.RegisterControl(m_lantariaMemoBoxDescription, nameof(HydroPoleGapGroup.Description), LantariaRole.Service);
            ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, nameof(HydroPoleGapGroup.IsDisabled), LantariaRole.Any, LantariaRole.Service);
            // The output-id box is registered without a property name, and its three bindable
            // parts are bound on their own to OutputId, AutoOutputId and CustomUserId.
            ControlsManager.RegisterControl(m_txtOutputId, LantariaRole.Service);
            ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledBindableObj, nameof(HydroPoleGapGroup.OutputId));
            ControlsManager.RegisterBindingConsumer(m_txtOutputId.DisabledTextBindableObj, nameof(HydroPoleGapGroup.AutoOutputId));
            ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledTextBindableObj, nameof(HydroPoleGapGroup.CustomUserId));

            ControlsManager.RegisterControl(m_lantariaCheckBoxCustomValues, nameof(HydroPoleGapGroup.UseCustomFullDisplayValues), LantariaRole.Service);
            ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxMaxFdr, nameof(HydroPoleGapGroup.MaxFullDisplayValue), LantariaRole.Service);
            ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxMinFdr, nameof(HydroPoleGapGroup.MinFullDisplayValue), LantariaRole.Service);
        }

        protected override void BindParameters()
        {
            var item = GetObject<HydroPoleGapGroup>();
            // Both value boxes get the item's physical quantity before base.BindParameters binds
            // their values.
            m_lantariaPhysicalValueBoxMaxFdr.Properties.PhysicalQuantity = item.PhysicalQuantity;
            m_lantariaPhysicalValueBoxMinFdr.Properties.PhysicalQuantity = item.PhysicalQuantity;

            base.BindParameters();

            // This runs after base binding, so the boxes' enabled state follows the loaded
            // check-box value; later toggles are handled by the CheckedChanged handler.
            UpdateFDREnabled(m_lantariaCheckBoxCustomValues.Checked);

            m_lantariaAlarmControl.BindAlarms(item);
        }

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            m_lantariaAlarmControl.ApplyAccessRights();
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Base unbinding runs first, and then the alarms are detached from the same group
            // object.
            var item = GetObject<HydroPoleGapGroup>();
            m_lantariaAlarmControl.UnbindAlarms(item);
        }

        private void OnLantariaCheckBoxCustomValuesCheckedChanged(object sender, EventArgs e)
        {
            UpdateFDREnabled(m_lantariaCheckBoxCustomValues.Checked);
        }

        /// <summary>
        /// Updates the FDR enabled.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        private void UpdateFDREnabled(bool enabled)
        {
            // One flag drives both boxes, so minimum and maximum are always enabled or disabled
            // together.
            m_lantariaPhysicalValueBoxMinFdr.Enabled = enabled;
            m_lantariaPhysicalValueBoxMaxFdr.Enabled = enabled;
        }
    }
}
