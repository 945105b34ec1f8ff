/*
 * Arranges boolean entities into a tree that follows the ancestry of their configuration nodes in
 * the hardware view. BuildHierarchyStack fills each Hierarchy's Stack with the chain from the
 * item's own configuration node up to its root-most ancestor. BuildTree then consumes those stacks
 * from the top, creating one parent node per distinct ancestor and a leaf for each item once its
 * stack is empty. The Done flag on each Hierarchy is state shared across BuildTree's recursion
 * levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class BooleanEntitySelectionTreeListView<T> : BaseConfigurationSelectionTreeListView<T>
		where T : IBooleanEntity
    {
        public BooleanEntitySelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers) :
            base(ConfigurationView.Hardware, itemWrappers)
        {
        }

		/// <summary>
		/// A null configurationNode starts the walk at the item's own ConfigurationNode. Each later
		/// call pushes its node and recurses to the parent, so for Root &gt; Rack &gt; Card with
		/// the item on Card the pushes are Card, Rack, Root and Root ends on top. An item without a
		/// configuration node gets an empty stack and becomes a root-level leaf. The method always
		/// returns true.
		/// </summary>
		protected override Boolean BuildHierarchyStack(IConfigurationNode configurationNode, Hierarchy hierarchy, SelectionTreeListItemWrapper<T> wrapper)
		{
			IConfigurationNode configurationParent;
			if (configurationNode != null)
			{
				hierarchy.Stack.Push(configurationNode);
				configurationParent = configurationNode.GetParent(ConfigurationView);
			}
			else
			{
				configurationParent = wrapper.Item.ConfigurationNode;
			}

			if (configurationParent != null)
			{
				BuildHierarchyStack(configurationParent, hierarchy, null);
			}
			return true;
		}

        protected override void BuildTree(IEnumerable<Hierarchy> hierarchies, ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
        {
            // Grouping by the top node's Id merges siblings that share an ancestor into one parent
            // node; a null top forms its own group. GroupBy buffers all groups before the first is
            // handled, so the pops below do not change the grouping.
            foreach (var group in from h in hierarchies
                                  where h.Stack.Count > 0
                                  group h by h.Stack.Peek() == null ? (Guid?)null : h.Stack.Peek().Id)
            {
                var configurationParent = group.First().Stack.Peek();

                // Popping moves every member of this group down one level before recursing, so the
                // child call groups them by their next ancestor.
                group.ForEach(h => h.Stack.Pop());

                var parent = new ConfigurationSelectionTreeListParentNode(configurationParent, parentNode);
                if (parentNode == null)
                    rootNodes.Add(parent);

                BuildTree(group, parent, rootNodes);
            }
            // Stacks emptied in a deeper call are also empty here; Done keeps those items from
            // being added a second time as leaves under an outer parent.
            foreach (var hierarchy in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
            {
				var node = new BooleanEntitySelectionTreeListLeafNode<T>(hierarchy.Wrapper, parentNode);
                // Only top-level nodes go into rootNodes; deeper nodes are only handed parentNode
                // in their constructor.
                if (parentNode == null)
                    rootNodes.Add(node);
                hierarchy.Done = true;
            }
        }
    }
}
