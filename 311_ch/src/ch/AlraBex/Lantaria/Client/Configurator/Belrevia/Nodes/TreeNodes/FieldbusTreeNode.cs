using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Graphs;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Nodes.TreeNodes
{
    /// <summary>
    /// A fixed, non-main sub-node that shares the card's graph node, so FieldbusPane edits the same
    /// Telvodex2Card as the card pane.
    /// </summary>
    internal class FieldbusTreeNode : HierarchicalTreeNode<Telvodex2CardGraphNode, Telvodex2Card, Telvodex2CardTreeNode>
    {
        /// <summary>
        /// Gets the localized name of the graph node or the tree node.
        /// </summary>
        public override string Name
        {
            get { return Properties.Resources.FieldbusTreeNode_Name; }
        }

        /// <summary>
        /// Gets an icon for the node.
        /// </summary>
        public override Image Icon
        {
            get
            {
                // An inactive card also shows a grayscale icon with luminosity changed by 50 here,
                // so the sub-node mirrors the card's state.
                if (!base.GraphNode.ConfigurationObject.IsActive)
                {
                    return Properties.Resources.FieldbusTreeNode_Icon.ToGrayscale().ChangeLuminosty(50);
                }

                return Properties.Resources.FieldbusTreeNode_Icon;
            }
        }

        /// <summary>
        /// Determines whether this instance is a main node.
        /// </summary>
        /// <value><c>true</c> if this instance is main node; otherwise, <c>false</c>.</value>
        public override bool IsMainNode
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a fixed node and therefore can not be removed.
        /// </summary>
        /// <value><c>true</c> if this instance is a fixed node; otherwise, <c>false</c>.</value>
        public override bool IsFixedNode
        {
            // Matches the card's empty RemoveChildNode. This node exists exactly as long as its
            // card.
            get { return true; }
        }

        /// <summary>
        /// Gets the type name of the node which is used to identify the node type.
        /// </summary>
        public override string TypeName
        {
            get { return string.Empty; }
        }

        public FieldbusTreeNode(Telvodex2CardGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory)
            : base(graphNode, view, factory)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(FieldbusPane) };
        }
    }
}
