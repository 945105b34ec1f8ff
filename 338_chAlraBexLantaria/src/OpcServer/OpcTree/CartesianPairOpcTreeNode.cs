/*
 * Turns a vector configuration entity with the Cartesian data type into a container node with two
 * leaf children, X and Y. The factory's IsSupported test picks such entities, and
 * CreateOpcTreeNode passes the published view's ConfigurationView on to the node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

public class CartesianPairOpcTreeNode : GenericOpcTreeNode
{
    #region Constructors

    public CartesianPairOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
        : base(configuration, view, parent)
    {
        // Create sub nodes
#pragma warning disable IDE0059 // Unnecessary assignment of a value
        OpcTreeNode opcItemNode1 = new CartesianPairXOpcTreeNode(configuration, view, this, opcServerConfiguration);
        // Both children get the same configuration node and this node as parent, and X is created
        // before Y. The locals are never read after this.
        OpcTreeNode opcItemNode2 = new CartesianPairYOpcTreeNode(configuration, view, this, opcServerConfiguration);
#pragma warning restore IDE0059 // Unnecessary assignment of a value
    }

    #endregion
}

internal class CartesianPairOpcTreeNodeFactory : IOpcTreeNodeFactory
{
    /// <summary>
    /// This priority is compared with the other factories' priorities. The frequency-line factory
    /// uses 200.
    /// </summary>
    int IOpcTreeNodeFactory.Priority => 190;

    bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode)
    {
        // Null, non-vector nodes and vector nodes of any other data type all fail this pattern
        // test and yield false.
        return configurationNode is IVectorDataEntity entity && entity.DataType == DataType.Cartesian;
    }

    OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode,
                                                      OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
    {
        return new CartesianPairOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
    }
}
