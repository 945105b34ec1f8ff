/*
 * Provides the editing pane for a hydro data entity: the Name, Description, State, output ID and
 * full-display-range controls are registered with ControlsManager against entity properties and
 * roles. The FDR value boxes get the entity's physical quantity before the base binding runs. The
 * custom-values checkbox then drives their enabled state, both after binding and on every change.
 * Alarms are handled by the embedded alarms editor, which is bound, unbound and given access
 * rights alongside the base pane.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Winform.Controls;
using System;
using LantariaAccessRightsDefinitions = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities
{
    /// <summary>
    /// Hydro output parameter pane.
    /// </summary>
    public partial class HydroDataEntityPane : ParameterBasePane
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public HydroDataEntityPane()
        {
            InitializeComponent();
        }

        #region ParameterBasePane Members

        /// <summary>
        /// Registers all controls. Every ParameterPane must overwrite this.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(textBoxName, "Name", LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(memoBoxDescription, "Description", LantariaAccessRightsDefinitions.LantariaRole.Service);
            // The state box is the only control here registered with two roles; the others pass
            // only Service.
            ControlsManager.RegisterControl(enabledDisabledBoxState, "IsDisabled", LantariaAccessRightsDefinitions.LantariaRole.Installer, LantariaAccessRightsDefinitions.LantariaRole.Service);

            // The output ID box is registered without a property name; its enabled state and its
            // two texts are wired separately below.
            ControlsManager.RegisterControl(txtOutputId, LantariaAccessRightsDefinitions.LantariaRole.Service);
            // The enabled flag, the disabled-state text ("Name") and the enabled-state text each
            // come from a different entity property.
            ControlsManager.RegisterBindingConsumer(txtOutputId.EnabledBindableObj, Nodes.Hardware.GraphNodes.DataEntities.HydroDataEntityGraphNode.OUTPUT_AUTOID_ENABLED);
            ControlsManager.RegisterBindingConsumer(txtOutputId.DisabledTextBindableObj, "Name");
            ControlsManager.RegisterBindingConsumer(txtOutputId.EnabledTextBindableObj, Nodes.Hardware.GraphNodes.DataEntities.HydroDataEntityGraphNode.CUSTOM_OUTPUT_ID);

            ControlsManager.RegisterControl(lantariaCheckBoxCustomValues, Nodes.Hardware.GraphNodes.DataEntities.HydroDataEntityGraphNode.USE_CUSTOM_FDR_VALUE, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(lantariaPhysicalValueBoxMaxFdr, Nodes.Hardware.GraphNodes.DataEntities.HydroDataEntityGraphNode.MAX_FDR_VALUE, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(lantariaPhysicalValueBoxMinFdr, Nodes.Hardware.GraphNodes.DataEntities.HydroDataEntityGraphNode.MIN_FDR_VALUE, LantariaAccessRightsDefinitions.LantariaRole.Service);
        }

        /// <summary>
        /// Binds all parameters for formatting to the formatter.
        /// </summary>
        protected override void BindParameters()
        {
            var hydroDataEntity = GetObject<HydroDataEntity>();

            var physicalQuantity = hydroDataEntity.PhysicalQuantity;
            // Set before base.BindParameters so both boxes already carry the entity's quantity
            // when the base binding runs.
            lantariaPhysicalValueBoxMinFdr.Properties.PhysicalQuantity = physicalQuantity;
            lantariaPhysicalValueBoxMaxFdr.Properties.PhysicalQuantity = physicalQuantity;

            base.BindParameters();

            // Called after base binding so the FDR boxes follow the checkbox's bound value rather
            // than its designer default.
            UpdateFdrEnabled(lantariaCheckBoxCustomValues.Checked);

            alarmsEditorControl.BindAlarms(hydroDataEntity);
        }

        /// <summary>
        /// Unbinds all parameters from the formatter.
        /// </summary>
        protected override void UnbindParameters()
        {
            // Teardown runs in reverse of BindParameters: the base unbinds first, then the alarms
            // editor releases the entity.
            base.UnbindParameters();

            var hydroDataEntity = GetObject<HydroDataEntity>();

            alarmsEditorControl.UnbindAlarms(hydroDataEntity);
        }

        /// <summary>
        /// Applies the access rights on all configuration controls.
        /// </summary>
        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();

            // The alarms editor is not among the registered controls, so it applies access rights
            // itself.
            alarmsEditorControl.ApplyAccessRights();
        }

        private void OnLantariaCheckBoxCustomValuesCheckedChanged(object sender, EventArgs e)
        {
            UpdateFdrEnabled(lantariaCheckBoxCustomValues.Checked);
        }

        /// <summary>
        /// Min and max are always switched together, from BindParameters and from the checkbox's
        /// change handler.
        /// </summary>
        private void UpdateFdrEnabled(bool enabled)
        {
            lantariaPhysicalValueBoxMinFdr.Enabled = enabled;
            lantariaPhysicalValueBoxMaxFdr.Enabled = enabled;
        }

        #endregion
    }
}
