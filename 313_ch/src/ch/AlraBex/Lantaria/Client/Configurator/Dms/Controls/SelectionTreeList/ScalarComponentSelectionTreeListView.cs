/*
 * Arranges scalar components into a tree that follows the hardware-view ancestry of the data
 * entity each component belongs to. BuildHierarchyStack records that ancestry in each Hierarchy's
 * Stack, with the data entity at the bottom and the root-most ancestor on top. BuildTree pops the
 * stacks level by level, creating one parent node per shared ancestor and a leaf for each
 * component when its stack runs out. The data entity itself becomes a parent node, so the
 * components of one entity appear as its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class ScalarComponentSelectionTreeListView<T> : BaseConfigurationSelectionTreeListView<T>
		where T : IDmsScalarComponent
    {
        public ScalarComponentSelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers) : 
            base(ConfigurationView.Hardware, itemWrappers)
        {
        }

		/// <summary>
		/// A null configurationNode starts the chain at the item's DataEntity; for example, entity
		/// E under device D under root R pushes E, D, R and leaves R on top. A component whose
		/// DataEntity is null gets an empty stack and becomes a root-level leaf.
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
				configurationParent = wrapper.Item.DataEntity;
			}

			if (configurationParent != null)
			{
				BuildHierarchyStack(configurationParent, hierarchy, null);
			}
			return true;
		}

        protected override void BuildTree(IEnumerable<Hierarchy> hierarchies, ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
        {
            // Hierarchies whose top nodes share an Id are merged into one parent node. GroupBy
            // collects all groups up front, so popping inside the loop does not regroup them.
            foreach (var group in from h in hierarchies
                                  where h.Stack.Count > 0
                                  group h by h.Stack.Peek() == null ? (Guid?)null : h.Stack.Peek().Id)
            {
                var configurationParent = group.First().Stack.Peek();

                // Popping the shared ancestor lets the recursive call group the same hierarchies
                // by their next node down.
                group.ForEach(h => h.Stack.Pop());

                var parent = new ConfigurationSelectionTreeListParentNode(configurationParent, parentNode);
                if (parentNode == null)
                    rootNodes.Add(parent);

                BuildTree(group, parent, rootNodes);
            }
            // Done marks items already placed in a deeper call, whose stacks are also empty at
            // this level, so they are not added again here.
            foreach (var hierarchy in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
            {
                var node = new ScalarComponentSelectionTreeListLeafNode<T>(hierarchy.Wrapper, parentNode);
                // Only nodes without a parent are collected in rootNodes.
                if (parentNode == null)
                    rootNodes.Add(node);
                hierarchy.Done = true;
            }
        }
    }
}
