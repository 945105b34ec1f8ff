/*
 * Wraps one spectrum data entity as a leaf of the selection tree list. The node's text is the
 * item's name, and its icon key is the name of the item's type; it supplies no image of its own.
 * Two leaves count as the same node when their items share both configuration Id and Revision,
 * even if they come from different wrapper instances.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Controls.SelectionTreeList
{
    /// <summary>
    /// An <see cref="ISelectionTreeListNode"/> representing a spectrum.
    /// </summary>
    public class SpectraSelectionTreeListLeafNode<T> : SelectionTreeListLeafNode where T : ISpectrumDataEntity
    {
        #region <<--- FIELDS --->>
        /// <summary>
        /// <see cref="ItemWrapper"/>
        /// </summary>
        private readonly SelectionTreeListItemWrapper<T> m_wrapper;
        #endregion <<--- FIELDS --->>

        #region <<--- CTOR / DTOR --->>
        /// <summary>
        /// Link between spectrum and its tree node.
        /// </summary>
        /// <param name="wrapper"><see cref="ItemWrapper"/></param>
        /// <param name="parentNode"><see cref="SelectionTreeListParentNode.Parent"/></param>
        public SpectraSelectionTreeListLeafNode(SelectionTreeListItemWrapper<T> wrapper,
            ConfigurationSelectionTreeListParentNode parentNode)
            : base(parentNode)
        {
            // A null wrapper is rejected here because every property below dereferences m_wrapper.
            if (wrapper == null)
            {
                throw new ArgumentNullException(nameof(wrapper));
            }
            m_wrapper = wrapper;
        }
        #endregion <<--- METHODS / OPERATORS --->>

        #region <<--- IMPLEMENTS ISelectionTreeListNode / SelectionTreeListParentNode --->>
        /// <inheritdoc />
        public override string Text => m_wrapper.Item.Name;

        /// <inheritdoc />
        public override Image? Icon => null;

        /// <inheritdoc />
        public override SelectionTreeListItemWrapper ItemWrapper => m_wrapper;

        /// <inheritdoc />
        public override object IconKey => m_wrapper.Item.Type.Name;
        #endregion <<--- METHODS / OPERATORS --->>

        #region <<--- OVERRIDES SelectionTreeListNode --->>
        /// <inheritdoc />
        public override bool IsSameNode(ISelectionTreeListNode? node)
        {
            // Only leaves with the same type argument T can match, so a leaf of another type or
            // any other node kind is never the same node.
            if (node is not SpectraSelectionTreeListLeafNode<T> other)
            {
                return false;
            }
            // Both items must implement IConfigurationNode to reach Id and Revision, and the cast
            // throws if one does not.
            var one = (IConfigurationNode)this.m_wrapper.Item;
            var other1 = (IConfigurationNode)other.m_wrapper.Item;
            // Both keys must agree. For example, the same Id at revision 3 and at revision 4 gives
            // false.
            return (one.Id.Equals(other1.Id) && one.Revision == other1.Revision);
        }
        #endregion <<--- OVERRIDES SelectionTreeListNode --->>
    }
}
