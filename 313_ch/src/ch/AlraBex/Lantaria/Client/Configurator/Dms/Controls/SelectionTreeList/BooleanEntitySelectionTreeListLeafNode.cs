/*
 * Shows one boolean entity as a leaf of a selection tree, taking its label from the item's Name
 * and its icon key from the item's TypeName, and it supplies no image of its own. The node keeps
 * the wrapper it was built from and hands it back through ItemWrapper. IsSameNode lets two nodes
 * built from separate wrapper objects be recognized as the same entry.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class BooleanEntitySelectionTreeListLeafNode<T> : SelectionTreeListLeafNode where T : IBooleanEntity
    {
        private readonly SelectionTreeListItemWrapper<T> _wrapper;

        public override string Text
        {
            get
            {
                return _wrapper.Item.Name;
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
                return _wrapper;
            }
        }

        public override object IconKey
        {
            get
            {
                // Keys by the item's TypeName, so leaves whose items share a type name share one
                // icon key.
                return _wrapper.Item.TypeName;
            }
        }

        /// <summary>
        /// Two nodes match only when both are this same closed generic type, their items sit on
        /// configuration nodes with the same Id and Revision, and they carry an equal DefinitionId;
        /// the same node id and definition id at revisions 3 and 4 gives false.
        /// </summary>
        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            if (!(node is BooleanEntitySelectionTreeListLeafNode<T>))
            {
                return false;
            }

            IBooleanEntity item1 = this._wrapper.Item;
            IBooleanEntity item2 = ((BooleanEntitySelectionTreeListLeafNode<T>)node)._wrapper.Item;

            if (item1.ConfigurationNode.Id.Equals(item2.ConfigurationNode.Id) && item1.ConfigurationNode.Revision == item2.ConfigurationNode.Revision)
            {
                return item1.DefinitionId.Equals(item2.DefinitionId);
            }
            return false;
        }

        public BooleanEntitySelectionTreeListLeafNode(SelectionTreeListItemWrapper<T> wrapper, ConfigurationSelectionTreeListParentNode parentNode) :
            base(parentNode)
        {
            // Rejecting a null wrapper here lets the getters and IsSameNode read _wrapper without
            // checks.
            _wrapper = wrapper ?? throw new ArgumentNullException("wrapper");
        }
    }
}
