/*
 * Presents one event entity as a leaf of the selection tree, showing its Name with no icon. All
 * such leaves share one static icon key, and two leaves are the same node when their entities'
 * Identifiers are equal.
 */
using System;
using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.EventEntity
{
    public class EventEntitySelectionTreeListLeafNode : SelectionTreeListLeafNode
    {
        private readonly SelectionTreeListItemWrapper<ILantariaEventEntity> m_wrapper;

        private static readonly object m_iconKey = new object();

        public override string Text
        {
            // Read from the wrapped entity on each call, not cached.
            get { return m_wrapper.Item.Name; }
        }

        public override Image Icon
        {
            get { return null; }
        }

        public override SelectionTreeListItemWrapper ItemWrapper
        {
            get { return m_wrapper; }
        }

        public override object IconKey
        {
            get { return m_iconKey; }
        }

        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            // We can only compare with items of same type
            if (node is not EventEntitySelectionTreeListLeafNode)
            {
                return false;
            }

            var item = m_wrapper.Item;
            var otherItem = ((EventEntitySelectionTreeListLeafNode)node).m_wrapper.Item;

            return item.Identifier.Equals(otherItem.Identifier);
        }

        /// <summary>
        /// Takes a ConfigurationSelectionTreeListParentNode because these leaves hang under
        /// configuration nodes built by EventEntitySelectionTreeListView, or under none at the
        /// root.
        /// </summary>
        public EventEntitySelectionTreeListLeafNode(SelectionTreeListItemWrapper<ILantariaEventEntity> wrapper,
            ConfigurationSelectionTreeListParentNode parentNode)
            : base(parentNode)
        {
            if (wrapper == null)
            {
                throw new ArgumentNullException(nameof(wrapper));
            }

            m_wrapper = wrapper;
        }
    }
}
