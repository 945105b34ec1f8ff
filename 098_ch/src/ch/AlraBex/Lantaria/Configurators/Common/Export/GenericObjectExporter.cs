/*
 * Fallback exporter that accepts every defined object, with priority 10 against 100 for the
 * specific exporters. It exports the object as a node named after its runtime type, and the base
 * definition export fills in the content.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export {

    public class GenericObjectExporter : ObjectExporter {
        /// <inheritdoc />
        public override int Priority => 10;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject) {
            // Returns true for any object, so this exporter always applies.
            return true;
        }

        /// <inheritdoc />
        public override ExportedNode Export(IDefinedObject definedObject,
                                            IConfigurationExportService configurationExportService) {
            var exportedNode = new ExportedNode(definedObject.GetType().Name);

            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);  

            return exportedNode;
        }
    }

}
