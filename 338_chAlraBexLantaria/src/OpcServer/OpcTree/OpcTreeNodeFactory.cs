/*
 * Chooses which factory builds the tree node for a configuration node. Registered factories are
 * kept in ascending Priority order, and the first whose IsSupported accepts the node creates it.
 * When no factory accepts it, a GenericOpcTreeNode is created in the published view under the
 * given parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public static class OpcTreeNodeFactory
    {
        private static readonly List<IOpcTreeNodeFactory> m_factories = new List<IOpcTreeNodeFactory>();

        public static void RegisterFactory(IOpcTreeNodeFactory factory)
        {
            m_factories.Add(factory);
            // The list is re-sorted on every registration, so lower Priority values are asked
            // first. List.Sort is not stable, so factories with equal priority have no guaranteed
            // order.
            m_factories.Sort((a, b) => a.Priority.CompareTo(b.Priority));
        }

        internal static OpcTreeNode CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
        {
            IOpcTreeNodeFactory factory = m_factories.FirstOrDefault(f => f.IsSupported(view, configurationNode));

            if (factory == null)
            {
                return CreateDefaultOpcTreeNode(configurationNode, view.View, parentNode);
            }

            return factory.CreateOpcTreeNode(view, configurationNode, parentNode, opcServerConfiguration);
        }

        private static OpcTreeNode CreateDefaultOpcTreeNode(IConfigurationNode configurationNode, ConfigurationView view, OpcTreeNode parentNode)
        {
            return new GenericOpcTreeNode(configurationNode, view, parentNode);
        }
    }
}
