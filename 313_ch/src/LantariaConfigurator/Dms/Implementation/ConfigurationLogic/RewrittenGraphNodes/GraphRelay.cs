using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace LantariaConfigurator.Dms.Implementation.ConfigurationLogic.RewrittenGraphNodes
{
    /// <summary>
    /// Graph node wrapping a relay; it registers no properties of its own, so the editor sees only
    /// what the generic base exposes for the relay.
    /// </summary>
    class GraphRelay : ConfigurationNodeGraphNode<DmsXmsiRelay>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphRelay" /> class.
        /// </summary>
        /// <param name="relay">The relay.</param>
        public GraphRelay(DmsXmsiRelay relay)
            : base(relay)
        {
        }
    }
}
