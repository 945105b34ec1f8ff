/*
 * Lets the node factory handle orbits. It claims any configuration node implementing
 * IOrbitDataEntity and builds an OrbitOpcTreeNode for it in the published view under the given
 * parent.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    internal class OrbitOpcTreeNodeFactory : IOpcTreeNodeFactory
    {
        /// <summary>
        /// Factories with a lower Priority value are asked first, so one of them that accepts orbit
        /// entities would take precedence over this one.
        /// </summary>
        int IOpcTreeNodeFactory.Priority => 200;

        bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode)
        {
            return configurationNode is IOrbitDataEntity;
        }

        OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
        {
            return new OrbitOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
        }
    }
}
