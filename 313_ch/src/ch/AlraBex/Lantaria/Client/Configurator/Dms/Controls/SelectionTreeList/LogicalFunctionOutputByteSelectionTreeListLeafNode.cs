/*
 * Shows one logical function output byte as a leaf in a selection tree, labeled with the localized
 * name of its LogicalFunctionType and without an image of its own. All leaves of one closed
 * generic type share a single icon key object. IsSameNode identifies an entry by its function type
 * plus the module's id and revision rather than by object reference.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class LogicalFunctionOutputByteSelectionTreeListLeafNode<T> : SelectionTreeListLeafNode where T : LogicalFunctionOutputByte
    {
        private readonly SelectionTreeListItemWrapper<T> m_wrapper;

        public override string Text
        {
            get
            {
                // The label depends only on the function type, so bytes of the same type on
                // different modules show the same text; IsSameNode is what tells them apart.
                return LogicalFunctionTypeUtils.ToLocalizedString(m_wrapper.Item.LogicalFunctionType);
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
        /// The backing field is static in a generic class, so each T gets its own key object, and
        /// every leaf with that T returns it.
        /// </summary>
        public override object IconKey => m_iconKey;

        public LogicalFunctionOutputByteSelectionTreeListLeafNode(SelectionTreeListItemWrapper<T> wrapper, ConfigurationSelectionTreeListParentNode parentNode) :
            base(parentNode)
        {
            // Rejecting a null wrapper here lets Text, ItemWrapper and IsSameNode read m_wrapper
            // without checks.
            if (wrapper == null)
                throw new ArgumentNullException("wrapper");

            m_wrapper = wrapper;
        }

        /// <summary>
        /// Matches only leaves of this same closed type whose items have an equal
        /// LogicalFunctionType and belong to a module with equal Id and Revision; the same type and
        /// module at revisions 1 and 2 gives false.
        /// </summary>
        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            if (!(node is LogicalFunctionOutputByteSelectionTreeListLeafNode<T>))
            {
                return false;
            }

            LogicalFunctionOutputByte item1 = m_wrapper.Item;
            LogicalFunctionOutputByte item2 = ((LogicalFunctionOutputByteSelectionTreeListLeafNode<T>)node).m_wrapper.Item;

            if (item1.LogicalFunctionType.Equals(item2.LogicalFunctionType))
            {
                if (item1.Module.Id.Equals(item2.Module.Id))
                {
                    return item1.Module.Revision == item2.Module.Revision;
                }
            }

            return false;
        }

        private static readonly object m_iconKey = new object();
    }
}
