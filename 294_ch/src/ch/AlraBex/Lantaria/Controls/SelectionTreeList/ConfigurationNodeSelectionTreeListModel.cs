/*
 * Adapts a configuration tree to the selection tree list. Assigning a root configuration builds
 * one view per configured ConfigurationView, and each view holds its own tree of wrapper nodes.
 * The base class reaches selection, check state and views through the protected overrides. The
 * public methods translate between configuration nodes and wrapper nodes by walking every view's
 * tree, so a configuration node shown in several views is found in each one. Check state lives in
 * the wrapper nodes, so assigning Configuration again starts from fresh wrappers. Most mutating
 * methods end with UserInterface.UpdateAvailableViews so the control can refresh.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
    public class ConfigurationNodeSelectionTreeListModel : SelectionTreeListModel
    {
        /// <summary>
        /// Views built from the current configuration, or an empty array when none is set; the
        /// constructor assigns it through Configuration.
        /// </summary>
        private IEnumerable<ConfigurationNodeSelectionTreeListView> m_views;
        private readonly ConfigurationView[] m_configurationViews;
        private readonly bool m_excludeRootNode;
        private IConfigurationRootNode m_configuration;

        public IConfigurationRootNode Configuration
        {
            get { return m_configuration; }
            set
            {
                m_configuration = value;
                // A null configuration yields no views rather than reaching the view constructor,
                // which rejects null.
                m_views = m_configuration == null ? new ConfigurationNodeSelectionTreeListView[0] : BuildViews();
                UserInterface.UpdateAvailableViews();
            }
        }

        public ConfigurationNodeSelectionTreeListModel(ISelectionTreeListUI userInterface, bool excludeRootNode, params ConfigurationView[] configurationViews)
            : base(userInterface)
        {
            m_excludeRootNode = excludeRootNode;
            m_configurationViews = configurationViews;
            // Goes through the setter so m_views starts as an empty array and the UI is told about
            // the empty view list.
            Configuration = null;
        }


        public IEnumerable<IConfigurationNode> GetSelectedNodes()
        {
            // Selection is held by the UI; only wrappers of this node type are mapped back to
            // configuration nodes, and any other node kinds are skipped.
            return from n in UserInterface.SelectedNodes.OfType<ConfigurationNodeSelectionTreeListNode>() select (IConfigurationNode)n.ItemWrapper.Item;
        }

        public void SetSelectedNodes(IEnumerable<IConfigurationNode> nodes)
        {
            // Matching wrappers are gathered from every view, so a configuration node present in
            // two views selects both wrappers; items are matched by their own equality, not by
            // IsSameNode.
            UserInterface.SelectedNodes = ExtractSelectedNodes(nodes).ToArray();
        }

        public IEnumerable<IConfigurationNode> GetCheckedNodes()
        {
            // Merges check state across all views and keeps only the first wrapper for each Id and
            // Revision, so a node checked in two views is returned once.
            var selectedNodes = new List<ISelectionTreeListNode>();
            foreach (var view in m_views)
            {
                foreach (var node in view.CheckedNodes)
                {
                    var exists = false;
                    foreach (var alreadyAddedNode in selectedNodes)
                    {
                        if (alreadyAddedNode.IsSameNode(node))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        selectedNodes.Add(node);
                    }
                }
            }
            return from n in selectedNodes.OfType<ConfigurationNodeSelectionTreeListNode>() select (IConfigurationNode)n.ItemWrapper.Item;
        }

        /// <summary>
        /// Collects every wrapper in every view, subtrees included, then drops each one that
        /// matches a checked node in any view by IsSameNode. With nodes A, B and C where only B is
        /// checked, the result is A and C, once for each view they appear in.
        /// </summary>
        public IEnumerable<IConfigurationNode> GetAddedNodesOfNewConfiguration()
        {
            var newlyAddedNodes = new List<ISelectionTreeListNode>();
            foreach (var node in m_views.SelectMany(v => v.Nodes).OfType<ConfigurationNodeSelectionTreeListNode>())
            {
                ExtractSelectedNodes(node, newlyAddedNodes);
            }
            foreach (var view in m_views)
            {
                // Iterates over a copy because matching entries are removed from the list inside
                // the loop.
                foreach (var node in newlyAddedNodes.ToArray())
                {
                    if (view.CheckedNodes.Any(n => n.IsSameNode(node)))
                    {
                        newlyAddedNodes.Remove(node);
                    }
                }
            }
            return from n in newlyAddedNodes.OfType<ConfigurationNodeSelectionTreeListNode>() select (IConfigurationNode)n.ItemWrapper.Item;
        }

        public void SetCheckedNodes(IEnumerable<IConfigurationNode> nodes)
        {
            foreach (var view in m_views)
            {
                // Each view receives matches gathered from all views, and its setter pairs them
                // with its own nodes by IsSameNode. The setter only checks nodes, so nodes missing
                // from the list keep their current state.
                view.CheckedNodes = ExtractSelectedNodes(nodes).ToArray();
            }
            UserInterface.UpdateAvailableViews();
        }

        public void CheckNodesAccordingToNewConfiguration(IEnumerable<IConfigurationNode> nodes)
        {
            foreach (var view in m_views)
            {
                // On each pass, the walk over all views first copies every parent's CheckState
                // onto its children, top down. Only after that are the matching nodes checked in
                // this view.
                view.CheckedNodes = SelectNodesAccordingToParentNodeCheckState(nodes).ToArray();
            }
            UserInterface.UpdateAvailableViews();
        }

        public bool IsNodeInView(IEnumerable<IConfigurationNode> nodes)
        {
            // True when at least one wrapper in any view holds an item equal to one of the given
            // nodes; null or empty input gives false.
            return ExtractSelectedNodes(nodes).ToArray().Any();
        }

        public void ExpandAllNodes()
        {
            foreach (var view in m_views)
            {
                foreach (var node in view.Nodes)
                {
                    ExpandNodeAndChildNodes(node);
                }
            }
            UserInterface.UpdateAvailableViews();
        }

        public void ExpandNodes(ConfigurationView configurationView, Predicate<IConfigurationNode> filter)
        {
            // Only the first view whose ConfigurationView equals the argument is expanded; for an
            // unknown view nothing is expanded, but the UI is still updated.
            var view = m_views.FirstOrDefault(v => v.ConfigurationView.Equals(configurationView));
            if (view != null)
            {
                foreach (var node in view.Nodes)
                {
                    ExpandNodeAndChildNodes(node, filter);
                }
            }
            UserInterface.UpdateAvailableViews();
        }

        #region concrete ISelectionTreeListModel methods

        protected override object[] GetSelectedItems()
        {
            return GetSelectedNodes().Cast<object>().ToArray();
        }

        protected override void SetSelectedItems(object[] value)
        {
            // A null array becomes an empty selection. Elements that are not IConfigurationNode
            // make Cast throw InvalidCastException once ToArray runs.
            SetSelectedNodes(value != null ? value.Cast<IConfigurationNode>().ToArray() : new IConfigurationNode[0]);
        }

        protected override object[] GetCheckedItems()
        {
            return GetCheckedNodes().Cast<object>().ToArray();
        }

        protected override void SetCheckedItems(object[] value)
        {
            SetCheckedNodes(value != null ? value.Cast<IConfigurationNode>().ToArray() : new IConfigurationNode[0]);
        }

        protected override ISelectionTreeListView[] GetAvailableViews()
        {
            // Returns the same view objects on every call, so check state set through one call is
            // visible on the next.
            return m_views.Cast<ISelectionTreeListView>().ToArray();
        }

        #endregion

        #region private methods

        private IEnumerable<ConfigurationNodeSelectionTreeListView> BuildViews()
        {
            var views = new List<ConfigurationNodeSelectionTreeListView>(m_configurationViews.Length);
            // Materialized into a list so each view's tree is built once, here; a lazy query would
            // build new nodes with fresh check state on every enumeration.
            views.AddRange(m_configurationViews.Select(t => new ConfigurationNodeSelectionTreeListView(t, m_excludeRootNode, Configuration)));
            return views;
        }

        /// <summary>
        /// Pre-order walk of every view's tree. The result keeps tree order and can hold several
        /// wrappers of one item when that item appears in several views.
        /// </summary>
        private IEnumerable<ISelectionTreeListNode> ExtractSelectedNodes(IEnumerable<IConfigurationNode> nodesToFind)
        {
            var selectedNodes = new List<ISelectionTreeListNode>();
            foreach (var node in m_views.SelectMany(v => v.Nodes).OfType<ConfigurationNodeSelectionTreeListNode>())
            {
                ExtractSelectedNodes(node, selectedNodes, nodesToFind);
            }
            return selectedNodes;
        }

        private IEnumerable<ISelectionTreeListNode> SelectNodesAccordingToParentNodeCheckState(IEnumerable<IConfigurationNode> nodesToFind)
        {
            var selectedNodes = new List<ISelectionTreeListNode>();
            foreach (var node in m_views.SelectMany(v => v.Nodes).OfType<ConfigurationNodeSelectionTreeListNode>())
            {
                SelectNodesAccordingToParentNodeCheckState(node, selectedNodes, nodesToFind);
            }
            return selectedNodes;
        }

        private static void ExtractSelectedNodes(ConfigurationNodeSelectionTreeListNode currentNode, List<ISelectionTreeListNode> selectedNodes, IEnumerable<IConfigurationNode> nodesToFind)
        {
            if (nodesToFind != null && nodesToFind.Contains(currentNode.ItemWrapper.Item))
            {
                selectedNodes.Add(currentNode);
            }
            foreach (var subNode in currentNode.Nodes.OfType<ConfigurationNodeSelectionTreeListNode>())
            {
                ExtractSelectedNodes(subNode, selectedNodes, nodesToFind);
            }
        }

        /// <summary>
        /// Each child must be a ConfigurationNodeSelectionTreeListNode, or the cast throws. The
        /// state copied onto a child is then copied on to its own children, so a checked top-level
        /// node checks every descendant.
        /// </summary>
        private static void SelectNodesAccordingToParentNodeCheckState(ConfigurationNodeSelectionTreeListNode parentNode, List<ISelectionTreeListNode> newlySelectedNodes, IEnumerable<IConfigurationNode> childNodesToBeSelected)
        {
            if (childNodesToBeSelected != null && childNodesToBeSelected.Contains(parentNode.ItemWrapper.Item))
            {
                newlySelectedNodes.Add(parentNode);
            }
            foreach (var node in parentNode.Nodes)
            {
                var configurationNode = (ConfigurationNodeSelectionTreeListNode)node;
                configurationNode.CheckState = parentNode.CheckState;
                SelectNodesAccordingToParentNodeCheckState(configurationNode, newlySelectedNodes, childNodesToBeSelected);
            }
        }

        /// <summary>
        /// Collects the node and all of its descendants without any filter.
        /// </summary>
        private static void ExtractSelectedNodes(ISelectionTreeListNode currentNode, List<ISelectionTreeListNode> selectedNodes)
        {
            selectedNodes.Add(currentNode);
            foreach (var subNode in currentNode.Nodes)
            {
                ExtractSelectedNodes(subNode, selectedNodes);
            }
        }

        private static void ExpandNodeAndChildNodes(ISelectionTreeListNode node)
        {
            node.Expanded = true;
            foreach (var subNode in node.Nodes)
            {
                ExpandNodeAndChildNodes(subNode);
            }
        }

        /// <summary>
        /// When filter returns true, the node is left as it is and its subtree is not visited, even
        /// if deeper nodes would fail the filter. The cast requires every node to be a
        /// ConfigurationNodeSelectionTreeListNode.
        /// </summary>
        private static void ExpandNodeAndChildNodes(ISelectionTreeListNode node, Predicate<IConfigurationNode> filter)
        {
            if (!filter.Invoke(((ConfigurationNodeSelectionTreeListNode)node).ItemWrapper.Item as IConfigurationNode))
            {
                node.Expanded = true;
                foreach (var subNode in node.Nodes)
                {
                    ExpandNodeAndChildNodes(subNode, filter);
                }
            }
        }

        #endregion
    }
}
