using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Export
{
    public class Mpc4g2DynamicProcessingBlockProtectionSectionObjectExporter : ObjectExporter
    {
        public override int Priority => 120;

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Mpc4g2DynamicProcessingBlockProtectionSection;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            var exportedNode = new ExportedNode(((Mpc4g2DynamicProcessingBlockProtectionSection)definedObject).Name)
            {
                UseTitle = false
            };

            ExportFromDefinitions(definedObject, configurationExportService, exportedNode);

            return exportedNode;
        }
    }
}
