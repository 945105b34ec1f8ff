/*
 * Exports slots as a node named after the slot's own name, with titles off. It adds a one-based
 * slot number, then lets the base definition export fill in the rest. Construction registers four
 * slot properties to ignore, among them the protocol id and the hardware reference.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Vm600Export = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Export;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export
{

    public class SlotObjectExporter : ObjectExporter {
        public SlotObjectExporter() {
            InitializePropertiesToIgnore();
        }

        /// <inheritdoc />
        public override int Priority => 100;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject) {
            return definedObject is ISlot;
        }

        /// <inheritdoc />
        public override ExportedNode Export(IDefinedObject definedObject,
                                            IConfigurationExportService configurationExportService) {
            var slot = (ISlot) definedObject;

            // The slot name, not the runtime type name used by the generic exporter, names the
            // node.
            var exportedNode = new ExportedNode(slot.Name) {UseTitle = false};

            // The stored index is zero-based; adding one gives the exported number, so index 0 is
            // written as 1, under the localized Number label.
            exportedNode.AddProperty(nameof(ISlot.Index), Vm600Export.Number, slot.Index + 1);

            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);

            return exportedNode;
        }

        private void InitializePropertiesToIgnore() {
            base.AddPropertyToIgnore("ProtocolId");
            base.AddPropertyToIgnore("HardwareReference");
            base.AddPropertyToIgnore("IsRelayCardSlot");
            base.AddPropertyToIgnore("HasCurrentOutputs");
        }
    }

}
