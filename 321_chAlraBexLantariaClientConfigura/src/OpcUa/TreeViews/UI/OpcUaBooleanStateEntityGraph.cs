/*
 * Adapts an OpcUaBooleanStateEntity to the generic state-entity graph node by handing it straight
 * to the StateEntityGraphNode base, adding no behaviour of its own.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeViews.UI
{
    internal class OpcUaBooleanStateEntityGraph : StateEntityGraphNode<OpcUaBooleanStateEntity>
    {
        public OpcUaBooleanStateEntityGraph(OpcUaBooleanStateEntity booleanStateEntity) : base(booleanStateEntity)
        {
        }
    }
}
