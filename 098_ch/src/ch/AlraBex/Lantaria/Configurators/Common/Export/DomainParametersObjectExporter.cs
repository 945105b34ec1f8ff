/*
 * Exports domain parameter objects as a node named after the object's runtime type, with titles
 * turned off. The base definition export fills in the content. It has priority 100 and applies to
 * any IDomainParameters instance.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export
{

    public class DomainParametersObjectExporter : ObjectExporter {
        /// <inheritdoc />
        public override int Priority => 100;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject) {
            return definedObject is IDomainParameters;
        }

        /// <inheritdoc />
        public override ExportedNode Export(IDefinedObject definedObject,
                                            IConfigurationExportService configurationExportService) {
            // Unlike the generic exporter, this node sets UseTitle to false.
            var exportedNode = new ExportedNode(definedObject.GetType().Name) {UseTitle = false};

            base.ExportFromDefinitions(definedObject, configurationExportService, exportedNode);  

            return exportedNode;
        }
    }

}
