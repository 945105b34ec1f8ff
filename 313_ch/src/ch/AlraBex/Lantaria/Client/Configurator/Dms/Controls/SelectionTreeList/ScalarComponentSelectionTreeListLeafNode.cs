/*
 * Shows one scalar component as a selection tree leaf labeled with its Name. It has no image of
 * its own, and its icon key is shared by all leaves of the same closed generic type. IsSameNode
 * identifies a component by its index within a data entity plus that entity's id and revision, so
 * nodes built from distinct wrapper objects can still match.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class ScalarComponentSelectionTreeListLeafNode<T> : SelectionTreeListLeafNode where T : IDmsScalarComponent
    {
        private readonly SelectionTreeListItemWrapper<T> m_wrapper;

        public override string Text
        {
            get
            {
                return m_wrapper.Item.Name;
            }
        }

        public override Image Icon
        {
            get
            {
                return null;
            }
        }

        public override SelectionTreeListItemWrapper ItemWrapper
        {
            get
            {
                return m_wrapper;
            }
        }

        /// <summary>
        /// The key is static in a generic class, so one key object exists per T and every leaf with
        /// that T returns it.
        /// </summary>
        public override object IconKey => m_iconKey;

        /// <summary>
        /// The same index and the same data entity id at revisions 2 and 5 yields false, and a node
        /// of any other type also yields false.
        /// </summary>
        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            if (!(node is ScalarComponentSelectionTreeListLeafNode<T>))
            {
                return false;
            }

            IDmsScalarComponent item1 = m_wrapper.Item;
            IDmsScalarComponent item2 = ((ScalarComponentSelectionTreeListLeafNode<T>)node).m_wrapper.Item;

            if (item1.Index == item2.Index)
            {
                if (item1.DataEntity.Id.Equals(item2.DataEntity.Id))
                {
                    return item1.DataEntity.Revision == item2.DataEntity.Revision;
                }
            }

            return false;
        }

        public ScalarComponentSelectionTreeListLeafNode(SelectionTreeListItemWrapper<T> wrapper, ConfigurationSelectionTreeListParentNode parentNode) :
            base(parentNode)
        {
            // Null is rejected here so the getters and IsSameNode can use m_wrapper directly.
            if (wrapper == null)
                throw new ArgumentNullException("wrapper");

            m_wrapper = wrapper;
        }

        private static readonly object m_iconKey = new object();
    }
}
