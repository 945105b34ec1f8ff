using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;

internal class GraphNode : ConfigurationNodeGraphNode<IConfigurationNode>
{
    public GraphNode(IConfigurationNode configurationObject) : base(configurationObject)
    {
    }
}
