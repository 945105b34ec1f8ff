using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Export
{
    public class Mpc4g2ProtectionConfigurationSectionObjectExporter : ObjectExporter
    {
        public override int Priority => 110;

        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is IMpc4g2ProtectionConfigurationSection;
        }

        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            var exportedNode = new ExportedNode(((IMpc4g2ProtectionConfigurationSection)definedObject).Name)
            {
                UseTitle = false
            };

            ExportFromDefinitions(definedObject, configurationExportService, exportedNode);

            return exportedNode;
        }
    }
}
