/*
 * Publishes an orbit configuration as a non-measurement branch that, while being constructed,
 * creates X and Y child nodes for the same configuration and gives each of them this node as
 * parent.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public class OrbitOpcTreeNode : GenericOpcTreeNode
    {
        public OrbitOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration) : base(configuration, view, parent)
        {
            new OrbitXOpcTreeNode(configuration, view, this, opcServerConfiguration);
            new OrbitYOpcTreeNode(configuration, view, this, opcServerConfiguration);
        }
    }
}
