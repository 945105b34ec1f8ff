using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Export
{
    public class SlotMpc4g2ChannelObjectExporter : ObjectExporter
    {
        public override int Priority => 110;

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is ISlot { Object: Mpc4g2Channel };
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            var slot = (ISlot)definedObject;

            if (!configurationExportService.TryExport(slot.Object, out var exportedNode))
            {
                exportedNode = new ExportedNode(slot.Name) { UseTitle = false };
            }

            exportedNode.AddProperty(nameof(ISlot.Index), Localization.Packages.Vm600.Export.Number, slot.Index + 1);

            return exportedNode;
        }
    }
}
