/*
 * Represents a configuration node that groups other nodes in the selection tree, taking its text
 * from the node and its icon and icon key from the node's Type. Parent nodes ignore check state
 * assignments. Two parent nodes match only when both wrap configuration nodes with equal Id and
 * equal Revision.
 */
using CheckState = System.Windows.Forms.CheckState;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration
{
    public class ConfigurationSelectionTreeListParentNode : SelectionTreeListParentNode
    {
        private readonly IConfigurationNode m_configurationNode;

        public override string Text
        {
            get { return m_configurationNode.Name; }
        }

        public override Image Icon
        {
            get { return m_configurationNode.Type.Icon; }
        }

        public override object IconKey
        {
            get { return m_configurationNode.Type; }
        }

        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            // We can only compare with items of same type
            if (node is not ConfigurationSelectionTreeListParentNode || node is ConfigurationSelectionTreeListParentUnattachedNode)
            {
                return false;
            }

            var item = m_configurationNode;
            var otherItem = ((ConfigurationSelectionTreeListParentNode)node).m_configurationNode;

            // The views group nodes by Id alone, but here a node whose Revision differs counts as
            // a different node.
            return item.Id.Equals(otherItem.Id) && item.Revision == otherItem.Revision;
        }

        public override CheckState CheckState
        {
            set { /* Don't do anything */ }
        }

        public ConfigurationSelectionTreeListParentNode(IConfigurationNode configurationNode,
            ConfigurationSelectionTreeListParentNode parentNode)
            : base(parentNode)
        {
            m_configurationNode = configurationNode;
        }
    }
}
