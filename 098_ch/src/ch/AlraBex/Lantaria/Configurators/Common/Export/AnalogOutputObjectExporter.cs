/*
 * Claims analog outputs for export with priority 100, against 10 for the generic exporter, and
 * keeps the inherited export logic of ObjectExporter.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Export
{

    public class AnalogOutputObjectExporter : ObjectExporter {
        /// <inheritdoc />
        public override int Priority => 100;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is AnalogOutput;
        }

    }

}
