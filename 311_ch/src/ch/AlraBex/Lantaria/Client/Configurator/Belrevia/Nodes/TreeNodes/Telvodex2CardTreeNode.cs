/*
 * Represents a Telvodex2Card in the hardware view as a tree node with one fixed child, a fieldbus
 * sub-node built on the same graph node.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Graphs;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Nodes.TreeNodes
{
    internal class Telvodex2CardTreeNode : XmlChildHierarchicalTreeNode<Telvodex2CardGraphNode, Telvodex2Card>
    {
        /// <summary>
        /// Created once in the constructor and returned by each GetChildren call, so the child set
        /// never changes.
        /// </summary>
        private readonly FieldbusTreeNode m_fieldbusTreeNode;

        public Telvodex2CardTreeNode(Telvodex2CardGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            m_fieldbusTreeNode = new FieldbusTreeNode(graphNode, ConfigurationView.Hardware, factory) { Parent = this };
        }

        /// <summary>
        /// Left empty, so a request to remove any child leaves the tree unchanged.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(Telvodex2CardPane) };
        }

        /// <summary>
        /// For example, asking for FieldbusTreeNode children gives one item, while asking for an
        /// unrelated type gives an empty array.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            if (m_fieldbusTreeNode is TChild)
            {
                // The cast goes through object because C# has no direct conversion to the type
                // parameter TChild.
                return new TChild[] { (TChild)(object)m_fieldbusTreeNode };
            }

            return new TChild[0];
        }
    }
}
