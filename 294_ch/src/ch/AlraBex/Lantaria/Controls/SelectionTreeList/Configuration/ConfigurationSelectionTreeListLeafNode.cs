/*
 * Presents one selectable configuration item as a leaf of the selection tree, taking its text,
 * icon, icon key and identity from the wrapped item. A wrapper whose Item is null stands for an
 * empty choice: it shows the None resource text, has no icon, and uses an icon key object of its
 * own.
 */
using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public class ConfigurationSelectionTreeListLeafNode<T> : SelectionTreeListLeafNode
        where T : IConfigurationNode
    {
        private readonly SelectionTreeListItemWrapper<T> m_wrapper;

        /// <summary>
        /// Icon key for the null-item case, where there is no item Type to key on; each instance
        /// creates its own object.
        /// </summary>
        private readonly object m_nullIconKey = new();

        public override string Text
        {
            get
            {
                return object.Equals(m_wrapper.Item, null) ?
                    Resources.ConfigurationSelectionTreeListLeafNode_None :
                    m_wrapper.Item.Name;
            }
        }

        public override Image Icon
        {
            get { return object.Equals(m_wrapper.Item, null) ? null : m_wrapper.Item.Type.Icon; }
        }

        public override SelectionTreeListItemWrapper ItemWrapper
        {
            get { return m_wrapper; }
        }

        public override object IconKey
        {
            get { return object.Equals(m_wrapper.Item, null) ? m_nullIconKey : m_wrapper.Item.Type; }
        }

        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            // We can only compare with items of same type
            if (node is not ConfigurationSelectionTreeListLeafNode<T>)
            {
                return false;
            }

            var item = (IConfigurationNode)m_wrapper.Item;
            var otherItem = (IConfigurationNode)((ConfigurationSelectionTreeListLeafNode<T>)node).m_wrapper.Item;
            // Two null items count as the same node, so two empty-choice leaves match. Otherwise
            // only the Id decides, so items that are different objects but share an Id also match.
            return (item == null && otherItem == null) || (item != null && otherItem != null && item.Id.Equals(otherItem.Id));
        }

        public ConfigurationSelectionTreeListLeafNode(SelectionTreeListItemWrapper<T> wrapper,
            ConfigurationSelectionTreeListParentNode parentNode)
            : base(parentNode)
        {
            if (wrapper == null)
            {
                throw new System.ArgumentNullException(nameof(wrapper));
            }

            m_wrapper = wrapper;
        }
    }
}
