#region Using directives

using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
    /// <summary>
    /// A pattern for a configurator tree node that is based on hierarchic information.
    /// </summary>
    /// <remarks>This is typically used for navigating through a part of the device configuration, for instance, communication.</remarks>
    public interface IHierarchicalTreeNode : IConfiguratorTreeNode
    {
        /// <summary>
        /// Gets a value indicating whether this instance is visible in configurator's gallery.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this instance is visible in configurator's gallery; otherwise, <see langword="false"/>.
        /// </value>
        bool IsVisibleInGallery { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is the major node of the entire configuration.
        /// </summary>
        /// <value><see langword="true" /> if this instance is the major node of the entire configuration; otherwise, <see langword="false" />.</value>
        bool IsMainNode { get; }

        /// <summary>
        /// Gets the object contained in this node.
        /// </summary>
        /// <value>The object instance.</value>
        IConfigurationNode Object { get; }

        /// <summary>
        /// Gets the graph node of this instance.
        /// </summary>
        IConfiguratorGraphNode GraphNode { get; }

        /// <summary>
        /// Adds the child object node.
        /// </summary>
        /// <param name="childObject">A child object instance.</param>
        /// <returns>A new configurator tree node.</returns>
        ConfiguratorTreeNode AddChildObjectNode(IConfigurationNode childObject);

        /// <summary>
        /// Removes the child node.
        /// </summary>
        /// <param name="node">A child node instance.</param>
        void RemoveChildNode(IHierarchicalTreeNode node);

        /// <summary>
        /// Handles the new child.
        /// </summary>
        /// <param name="newNode">A new node instance.</param>
        void HandleNewChild(IConfigurationNode newNode);

        /// <summary>
        /// Called when this node's configuration object has been deleted from the given root, so
        /// the tree can drop the node.
        /// </summary>
        void HandleObjectDeleted(IConfigurationRootNode configurationRootNode);
    }
}
