/*
 * Sorts a Nevron tree list by one sub-item column, handing the comparison to an ISortComparer
 * applied to the domain objects behind the cells.
 */
using System;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class TreeListItemComparer : NTreeListComparer
    {
        private readonly ISortComparer m_sortComparer;
        private readonly int m_subItemIndex;

        /// <summary>
        /// Rejects a null comparer and a negative index. An index past a node's sub-item count is
        /// allowed here and is handled when comparing.
        /// </summary>
        public TreeListItemComparer(ISortComparer sortComparer, int subItemIndex)
        {
            if (sortComparer == null)
            {
                throw new ArgumentNullException("sortComparer");
            }

            if (subItemIndex < 0)
            {
                throw new ArgumentOutOfRangeException("subItemIndex");
            }

            m_sortComparer = sortComparer;
            m_subItemIndex = subItemIndex;
        }

        public override int Compare(object o1, object o2)
        {
            if (o1 is NTreeListNode && o2 is NTreeListNode)
            {
                var node1 = o1 as NTreeListNode;
                var node2 = o2 as NTreeListNode;

                // Both nodes need a sub-item at the index, each tag must be an
                // IHierarchicalTreeNode, and both Objects must be non-null. If any check fails,
                // the base comparison decides instead. The Ascending flag is passed through so the
                // comparer handles the sort direction.
                if (node1.SubItems.Count > m_subItemIndex && node2.SubItems.Count > m_subItemIndex)
                {
                    var subItem1 = node1.SubItems[m_subItemIndex];
                    var subItem2 = node2.SubItems[m_subItemIndex];

                    var treeNode1 = subItem1.Tag as IHierarchicalTreeNode;
                    var treeNode2 = subItem2.Tag as IHierarchicalTreeNode;

                    if (treeNode1 != null && treeNode2 != null && treeNode1.Object != null && treeNode2.Object != null)
                    {
                        return m_sortComparer.CompareNodes(treeNode1.Object, treeNode2.Object, Ascending);
                    }
                }
            }
            
            return base.Compare(o1, o2);
        }
    }
}
