using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Export
{
    public class Vm600RelayObjectExporter : ObjectExporter
    {
        public override int Priority => 100;

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Vm600Relay;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            var exportedNode = new ExportedNode(((Vm600Relay)definedObject).Name) { UseTitle = false };
            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);
            return exportedNode;
        }
    }
}
