/*
 * Builds a selection tree of spectrum items grouped by their ancestors in the hardware
 * configuration view. For each wrapper, BuildHierarchyStack fills a stack with the item and its
 * ancestors, with the root on top. BuildTree then groups the stacks by their top node, pops it,
 * makes a parent node and recurses, and ends each hierarchy with a leaf node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Controls.SelectionTreeList
{
    public class SpectraSelectionTreeListView<T> : BaseConfigurationSelectionTreeListView<T>
        where T : ISpectrumDataEntity
    {
        #region [ctor]

        /// <summary>
        ///     Initializes a new instance of the <see cref="SpectraSelectionTreeListView{T}" /> class.
        /// </summary>
        /// <param name="itemWrappers">The item wrappers.</param>
        public SpectraSelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers) : base(
            ConfigurationView.Hardware, itemWrappers)
        {
        }

        #endregion

        #region [Methods overriden]

        /// <summary>
        /// Recursive: a null node marks the first call, so the wrapper's item is the first node
        /// pushed. Then each parent is pushed until GetParent gives null, which leaves the root on
        /// top. Always returns true.
        /// </summary>
        protected override bool BuildHierarchyStack(IConfigurationNode? configurationNode,
            Hierarchy hierarchy,
            SelectionTreeListItemWrapper<T>? wrapper)
        {
            IConfigurationNode? parent;
            if (configurationNode != null)
            {
                hierarchy.Stack.Push(configurationNode);
                parent = configurationNode.GetParent(ConfigurationView);
            }
            else 
                parent = wrapper!.Item;
            if (parent != null)
                BuildHierarchyStack(parent, hierarchy, null);
            return true;
        }

        protected override void BuildTree(IEnumerable<Hierarchy> hierarchies, ConfigurationSelectionTreeListParentNode? parentNode,
            List<SelectionTreeListNode> rootNodes)
        {
            var hierarchies1 = hierarchies.Where(h => h.Stack.Count > 0)
                ;
            // Grouping by the top node's Id merges hierarchies that share an ancestor; e.g. stacks
            // [R,D,A] and [R,D,B] give one R node with a single D node beneath it.
            foreach (var hierarchyGroup in hierarchies1
                .GroupBy(h => h.Stack.Peek() == null ? null : (Guid?) h.Stack.Peek().Id))
            {
                var item = hierarchyGroup.First().Stack.Peek();

                hierarchyGroup.ForEach(h => h.Stack.Pop());

                var node = new ConfigurationSelectionTreeListParentNode(item, parentNode);
                if (parentNode == null)
                    rootNodes.Add(node);
                BuildTree(hierarchyGroup, node, rootNodes);
            }

            // Stacks emptied in this call or in deeper calls both match here; Done keeps each
            // wrapper from getting a second leaf.
            var hierarchies2 =  hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done);
            
            foreach (var hierarchy in hierarchies2)
            {
                var node = new SpectraSelectionTreeListLeafNode<T>(hierarchy.Wrapper, parentNode);
                if (parentNode == null)
                    rootNodes.Add(node);
                hierarchy.Done = true;
            }
        }

        #endregion
    }
}
