/*
 * Turns the item wrappers of one configuration view into selection tree root nodes, built once in
 * the constructor and handed out by GetTreeRootNodes. BuildHierarchyStack records each item's
 * ancestors in a Hierarchy stack, with the outermost ancestor on top. BuildTree then groups the
 * hierarchies by the Id on top, pops that level, makes one parent node per group, recurses into
 * it, and turns emptied stacks into leaves. In the Machinery view, parentless points gather under
 * an unattached group node, and other parentless items that are not roots are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration
{
    public abstract class BaseConfigurationSelectionTreeListView<T> : SelectionTreeListView
    {
        private readonly SelectionTreeListNode[] m_rootNodes;

        protected readonly ConfigurationView ConfigurationView;

        public override string Text
        {
            get { return ConfigurationView.Name; }
        }

        public override Image Icon
        {
            get { return ConfigurationView.Icon; }
        }

        protected BaseConfigurationSelectionTreeListView(ConfigurationView configurationView, IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers)
        {
            ConfigurationView = configurationView;
            // ConfigurationView must be set first: BuildTree calls the derived
            // BuildHierarchyStack, which reads it before any derived constructor body has run.
            m_rootNodes = BuildTree(itemWrappers);
        }

        protected override SelectionTreeListNode[] GetTreeRootNodes()
        {
            return m_rootNodes;
        }

        protected abstract bool BuildHierarchyStack(IConfigurationNode configurationNode, Hierarchy hierarchy,
            SelectionTreeListItemWrapper<T> wrapper);

        protected abstract void BuildTree(IEnumerable<Hierarchy> hierarchies,
            ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes);

        protected virtual SelectionTreeListNode[] BuildTree(IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers)
        {
            var listHierarchy = new List<Hierarchy>();
            foreach (var itemWrapper in itemWrappers)
            {
                var hierarchy = new Hierarchy(itemWrapper);
                // Items for which BuildHierarchyStack returns false get no node at all.
                if (BuildHierarchyStack(null, hierarchy, itemWrapper))
                {
                    listHierarchy.Add(hierarchy);
                }
            }

            var rootNodeList = new List<SelectionTreeListNode>();

            BuildTree(listHierarchy, null, rootNodeList);

            return rootNodeList.ToArray();
        }

        protected class Hierarchy
        {
            public readonly SelectionTreeListItemWrapper<T> Wrapper;

            public readonly Stack<IConfigurationNode> Stack;

            /// <summary>
            /// An emptied stack stays visible at every ancestor level once the recursion returns;
            /// this flag stops the leaf from being created again at each of those levels.
            /// </summary>
            public bool Done;

            public Hierarchy(SelectionTreeListItemWrapper<T> wrapper)
            {
                Wrapper = wrapper;
                Stack = new Stack<IConfigurationNode>();
            }
        }
    }

    public class ConfigurationSelectionTreeListView<T> : BaseConfigurationSelectionTreeListView<T>
        where T : IConfigurationNode
    {
        public ConfigurationSelectionTreeListView(ConfigurationView configurationView, IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers)
            : base(configurationView, itemWrappers)
        {
        }

        protected override bool BuildHierarchyStack(IConfigurationNode configurationNode, Hierarchy hierarchy,
            SelectionTreeListItemWrapper<T> wrapper)
        {
            if (configurationNode != null)
            {
                hierarchy.Stack.Push(configurationNode);
            }
            else
            {
                // The item itself is never pushed, so it becomes the leaf below its ancestors.
                configurationNode = wrapper.Item;
            }

            var parentNode = configurationNode?.GetParent(ConfigurationView);
            var containsItems = true;

            if (parentNode != null)
            {
                // Each parent is pushed after its child, so the outermost ancestor ends on top:
                // item L under B under root A gives a stack of A over B. The result of the
                // recursive call is ignored.
                BuildHierarchyStack(parentNode, hierarchy, null);
            }
            else if (Equals(ConfigurationView, ConfigurationView.Machinery) &&
             configurationNode is not IConfigurationRootNode)
            {
                if (configurationNode is IPoint)
                {
                    // This null entry becomes the unattached group node when the tree is built.
                    hierarchy.Stack.Push(null);
                }
                else
                {
                    // A null item also ends here, being neither an IConfigurationRootNode nor an
                    // IPoint, so the Machinery view shows no null-item entry.
                    containsItems = false;
                }
            }

            return containsItems;
        }

        protected override void BuildTree(IEnumerable<Hierarchy> hierarchies,
            ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
        {
            // Tops that share an Id form one group even when they are different objects, and the
            // first one supplies the node; all null markers share the key null.
            var groups = hierarchies.Where(h => h.Stack.Count > 0).GroupBy(h => h.Stack.Peek()?.Id);
            foreach (var group in groups)
            {
                var currentNode = group.First().Stack.Peek();
                group.ForEach(h => h.Stack.Pop());
                var currentParentNode = ConstructConfigurationSelectionTreeListParentNode(currentNode, parentNode);
                if (parentNode == null)
                {
                    rootNodes.Add(currentParentNode);
                }

                BuildTree(group, currentParentNode, rootNodes);
            }

            foreach (var h in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
            {
                var leafNode = new ConfigurationSelectionTreeListLeafNode<T>(h.Wrapper, parentNode);
                if (parentNode == null)
                {
                    if (leafNode.ItemWrapper.Item == null)
                    {
                        // A null item's leaf goes first, so the null-item entry heads the root
                        // list.
                        rootNodes.Insert(0, leafNode);
                    }
                    else
                    {
                        rootNodes.Add(leafNode);
                    }
                }

                h.Done = true;
            }
        }

        private ConfigurationSelectionTreeListParentNode ConstructConfigurationSelectionTreeListParentNode(IConfigurationNode currentNode,
            ConfigurationSelectionTreeListParentNode parentNode)
        {
            var isMachinery = Equals(ConfigurationView, ConfigurationView.Machinery);

            if (isMachinery && (currentNode is IPoint))
            {
                return new ConfigurationSelectionTreeListParentPointNode((IPoint)currentNode, parentNode);
            }
            if (isMachinery && currentNode == null)
            {
                return new ConfigurationSelectionTreeListParentUnattachedNode(parentNode);
            }
            return new ConfigurationSelectionTreeListParentNode(currentNode, parentNode);
        }
    }
}
