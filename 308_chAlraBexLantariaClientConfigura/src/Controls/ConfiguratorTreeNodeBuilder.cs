using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
    /// <summary>
    /// A pattern which instantiates a configurator tree node.
    /// </summary>
    /// <param name="configuratorNode">The configurator tree node.</param>
    /// <returns>Instantiated configurator tree node.</returns>
    public delegate LantariaConfiguratorTreeNode ConfiguratorTreeNodeBuilder(IConfiguratorTreeNode configuratorNode);
}
