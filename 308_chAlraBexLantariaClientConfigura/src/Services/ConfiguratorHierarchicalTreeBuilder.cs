using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    /// <summary>
    /// A pattern for instantiating an hierarchical configurator tree node.
    /// </summary>
    /// <param name="configurationNode">A configuration node.</param>
    /// <param name="factory">The factory.</param>
    /// <returns>Configurator hierarchical tree node that equals and cannot be <see langword="null"/>.</returns>
    public delegate IHierarchicalTreeNode ConfiguratorHierarchicalTreeBuilder(IConfigurationNode configurationNode, IConfiguratorTreeFactory factory);

    /// <summary>
    /// A pattern for instantiating an hierarchical configurator tree node with a specified configuration object.
    /// </summary>
    /// <typeparam name="T"><see cref="IConfigurationNode"/> specified type.</typeparam>
    /// <param name="configurationNode">A configuration node.</param>
    /// <param name="factory">The factory.</param>
    /// <returns>Configurator hierarchical tree node, or <see langword="null"/>.</returns>
    [CanBeNull]
    public delegate IHierarchicalTreeNode ConfiguratorHierarchicalTreeBuilder<T>(T configurationNode, IConfiguratorTreeFactory factory) where T : IConfigurationNode;
}
