/*
 * Builds a vector node whose constructor immediately creates amplitude and phase child nodes from
 * the same configuration, plus a factory that produces it for any IVectorDataEntity configuration
 * node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Properties;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public class VectorOpcTreeNode : GenericOpcTreeNode
    {
        public VectorOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration) 
            : base(configuration, view, parent)
        {
            // The children are not kept in fields; they join the tree by receiving this node as
            // their parent.
            new AmplitudeOpcTreeNode(configuration, view, this, opcServerConfiguration);
            new PhaseOpcTreeNode(configuration, view, this, opcServerConfiguration);
        }
    }

    class VectorOpcTreeNodeFactory : IOpcTreeNodeFactory
    {
        int IOpcTreeNodeFactory.Priority => 200;

        /// <summary>
        /// The view is ignored; only the configuration node's type decides support.
        /// </summary>
        bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode)
        {
            return (configurationNode is IVectorDataEntity);
        }

        OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
        {
            return new VectorOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
        }
    }
}
