/*
 * Turns a channel configuration object into an export node. It claims only Mpc4g2Channel objects,
 * names the node after the channel with its title hidden, and then lets the base class fill the
 * node from the object's definitions.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Export
{
    public class Mpc4g2ChannelObjectExporter : ObjectExporter
    {
        /// <inheritdoc />
        public override int Priority => 100;

        /// <inheritdoc />
        public override bool IsApplicable(IDefinedObject definedObject)
        {
            return definedObject is Mpc4g2Channel;
        }

        /// <inheritdoc />
        public override ExportedNode Export(IDefinedObject definedObject, IConfigurationExportService configurationExportService)
        {
            // The cast is valid only because IsApplicable admits nothing else; calling Export
            // directly with another object type throws InvalidCastException.
            var exportValue = new ExportedNode(((Mpc4g2Channel)definedObject).Name)
            {
                UseTitle = false
            };

            ExportFromDefinitions(definedObject, configurationExportService, exportValue);

            return exportValue;
        }
    }
}
