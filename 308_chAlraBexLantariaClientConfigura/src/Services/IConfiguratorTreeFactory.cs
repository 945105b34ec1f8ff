using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    /// <summary>
    /// A pattern for services that create a <see cref="IHierarchicalTreeNode" /> from a <see cref="IConfigurationNode" /> (configurator tree factory).
    /// </summary>
    /// <remarks>This service keeps track of the created nodes.</remarks>
    public interface IConfiguratorTreeFactory
    {
        /// <summary>
        /// Builds the hierarchical node.
        /// </summary>
        /// <param name="configurationNode">A configuration node instance.</param>
        /// <param name="view">A specific view for the mode configuration.</param>
        /// <param name="useDefault">if set to <c>true</c> use default.</param>
        /// <returns>An hierarchical node instance.</returns>
        IHierarchicalTreeNode BuildHierarchicalNode(IConfigurationNode configurationNode, ConfigurationView view, bool useDefault);

        /// <summary>
        /// Registers the hierarchical node.
        /// </summary>
        /// <param name="hierarchicalTreeNode">An hierarchical node instance.</param>
        void RegisterHierarchicalNode(IHierarchicalTreeNode hierarchicalTreeNode);

        /// <summary>
        /// Unregisters the hierarchical node.
        /// </summary>
        /// <param name="hierarchicalTreeNode">An hierarchical node instance to unregister.</param>
        void UnregisterHierarchicalNode(IHierarchicalTreeNode hierarchicalTreeNode);
    }
}
