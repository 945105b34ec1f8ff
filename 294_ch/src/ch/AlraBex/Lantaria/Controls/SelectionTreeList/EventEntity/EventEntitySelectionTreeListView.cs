/*
 * Builds the selection tree for event entities in one configuration view: each entity hangs below
 * the configuration node it refers to, under that node's ancestors in the view. It reuses the base
 * grouping scheme but only ever creates plain configuration parent nodes, with no unattached group
 * and no entity left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.EventEntity
{
    public class EventEntitySelectionTreeListView : BaseConfigurationSelectionTreeListView<ILantariaEventEntity>
    {
        public EventEntitySelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<ILantariaEventEntity>> itemWrappers, ConfigurationView view) 
            : base(view, itemWrappers)
        {
        }

        protected override bool BuildHierarchyStack(IConfigurationNode configurationNode, Hierarchy hierarchy,
            SelectionTreeListItemWrapper<ILantariaEventEntity> wrapper)
        {
            IConfigurationNode parentNode;
            if (configurationNode != null)
            {
                hierarchy.Stack.Push(configurationNode);
                parentNode = configurationNode.GetParent(ConfigurationView);
            }
            else
            {
                // The entity is not itself a configuration node, so the chain starts at its
                // ConfigurationNode; when that is null, the stack stays empty and the entity
                // becomes a root leaf.
                parentNode = wrapper.Item.ConfigurationNode;
            }

            if (parentNode != null)
            {
                BuildHierarchyStack(parentNode, hierarchy, null);
            }

            return true;
        }

        protected override void BuildTree(IEnumerable<Hierarchy> hierarchies,
            ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
        {
            // Only non-null nodes are pushed, so the top is never null here and every group key is
            // an Id.
            var groups = hierarchies.Where(h => h.Stack.Count > 0).GroupBy(h => h.Stack.Peek()?.Id);
            foreach (var group in groups)
            {
                var currentNode = group.First().Stack.Peek();
                group.ForEach(h => h.Stack.Pop());
                var currentParentNode = new ConfigurationSelectionTreeListParentNode(currentNode, parentNode);
                if (parentNode == null)
                {
                    rootNodes.Add(currentParentNode);
                }

                BuildTree(group, currentParentNode, rootNodes);
            }

            foreach (var h in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
            {
                var leafNode = new EventEntitySelectionTreeListLeafNode(h.Wrapper, parentNode);
                if (parentNode == null)
                {
                    // Root leaves are appended after the root parent nodes, with no special place
                    // for any entry.
                    rootNodes.Add(leafNode);
                }

                h.Done = true;
            }
        }
    }
}
