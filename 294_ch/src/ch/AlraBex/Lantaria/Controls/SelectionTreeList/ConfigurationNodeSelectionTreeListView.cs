/*
 * Builds and holds one view's tree of configuration wrapper nodes, starting at the configuration
 * root and asking each node for its children in this view. Check state is read by a depth-first
 * walk that collects each checked node once per Id and Revision. It is written by a walk that
 * checks every node matching a given one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Image = System.Drawing.Image;
using CheckState = System.Windows.Forms.CheckState;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
    public class ConfigurationNodeSelectionTreeListView : ISelectionTreeListView, ISelectionTreeListNodesParent
    {
        private readonly bool _excludeRootNode;
        public ConfigurationView ConfigurationView { get; }
        public string Text { get { return ConfigurationView.Name; } }
        public Image Icon { get { return ConfigurationView.Icon; } }
        /// <summary>
        /// Returns a copy of the root list, so callers cannot add or remove roots; the nodes
        /// themselves are shared.
        /// </summary>
        public ISelectionTreeListNode[] Nodes { get { return _rootNodes.ToArray(); } }
        public IEnumerable<ISelectionTreeListNode> CheckedNodes
        {
            get
            {
                var ret = new List<ISelectionTreeListNode>();
                GetCheckedNodes(ret, Nodes);
                return ret;
            }
            set
            {
                SetCheckedNodes(value, Nodes);
            }
        }

        private readonly List<ISelectionTreeListNode> _rootNodes = new List<ISelectionTreeListNode>();

        /// <summary>
        /// Both the view and the configuration are required, and the tree is built only here, once
        /// per view object.
        /// </summary>
        public ConfigurationNodeSelectionTreeListView(ConfigurationView configurationView, bool excludeRootNode, IConfigurationRootNode configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(13945));
            }
            ConfigurationView = configurationView ?? throw new ArgumentNullException(global::StringTable.Get(13904));
            _excludeRootNode = excludeRootNode;
            BuildHierarchy(configuration.Root);
        }

        /// <summary>
        /// With excludeRootNode set, each visible child of the root becomes a top-level node and
        /// the root itself is not shown; otherwise the root is the single top-level node. At this
        /// level only hidden nodes are dropped, while the deeper overload also drops
        /// IDirectWaveformDataEntity nodes.
        /// </summary>
        private void BuildHierarchy(IConfigurationNode node)
        {
            var children = node.GetChildren(ConfigurationView).Where(c => !c.IsHidden(ConfigurationView)).ToArray();
            if (_excludeRootNode)
            {
                foreach (var child in children)
                {
                    var childNode = new ConfigurationNodeSelectionTreeListNode(child);
                    _rootNodes.Add(childNode);
                    BuildHierarchy(childNode, child.GetChildren(ConfigurationView));
                }
            }
            else
            {
                var rootNode = new ConfigurationNodeSelectionTreeListNode(node);
                _rootNodes.Add(rootNode);
                BuildHierarchy(rootNode, children);
            }
        }

        private void BuildHierarchy(ConfigurationNodeSelectionTreeListNode node, IEnumerable<IConfigurationNode> children)
        {
            // Hidden nodes and IDirectWaveformDataEntity nodes are left out together with their
            // whole subtree, since only kept nodes are recursed into.
            var childrenConfigurationNodes = children.Where(n => !(n is IDirectWaveformDataEntity) && !n.IsHidden(ConfigurationView)).Select(c => new ConfigurationNodeSelectionTreeListNode(c)).ToArray();
            node.Nodes = childrenConfigurationNodes.Cast<ISelectionTreeListNode>().ToArray();
            foreach (var childNode in childrenConfigurationNodes)
            {
                BuildHierarchy(childNode, ((IConfigurationNode)childNode.ItemWrapper.Item).GetChildren(ConfigurationView));
            }
        }

        /// <summary>
        /// Children of unchecked nodes are still visited, so a checked node under an unchecked
        /// parent is found.
        /// </summary>
        private static void GetCheckedNodes(ICollection<ISelectionTreeListNode> checkedNodes, IEnumerable<ISelectionTreeListNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.CheckState == CheckState.Checked)
                {
                    var exists = false;
                    foreach (var alreadyAddedNode in checkedNodes)
                    {
                        if (alreadyAddedNode.IsSameNode(node))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        checkedNodes.Add(node);
                    }
                }
                GetCheckedNodes(checkedNodes, node.Nodes);
            }
        }

        /// <summary>
        /// Only ever sets Checked: nodes with no match keep their state, so this walk cannot clear
        /// checks. checkedNodes is enumerated once for every tree node.
        /// </summary>
        private static void SetCheckedNodes(IEnumerable<ISelectionTreeListNode> checkedNodes, IEnumerable<ISelectionTreeListNode> nodes)
        {
            foreach (var node in nodes)
            {
                foreach (var checkedNode in checkedNodes)
                {
                    if (node.IsSameNode(checkedNode))
                    {
                        node.CheckState = CheckState.Checked;
                        break;
                    }
                }
                SetCheckedNodes(checkedNodes, node.Nodes);
            }
        }
    }
}
