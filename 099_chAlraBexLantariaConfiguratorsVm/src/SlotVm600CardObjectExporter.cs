using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Export = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Export;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    public class SlotVm600CardObjectExporter : ObjectExporter
    {
        public override int Priority => 200;

        public SlotVm600CardObjectExporter()
        {
            base.AddPropertyToIgnore("ProtocolId");
            base.AddPropertyToIgnore("HardwareReference");
            base.AddPropertyToIgnore("IsRelayCardSlot");
            base.AddPropertyToIgnore("HasCurrentOutputs");
        }

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Slot<Vm600Card>;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            Slot<Vm600Card> slot = (Slot<Vm600Card>)definedObject;
            var exportedNode = new ExportedNode(slot.Name) { UseTitle = false };
            exportedNode.AddProperty(nameof(ISlot.Index), Vm600Export.Number, slot.Index + 1);
            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);
            return exportedNode;
        }
    }
}
