/*
 * Builds and maintains the tree nodes for the duration-counters groups inside one processing
 * block, which is the top of this three-level hierarchy in the hardware view. The constructor
 * wraps each group already in the model. Each of those group nodes in turn builds its own
 * entities-group children, so constructing a block node builds the whole subtree. New groups come
 * from one new-child action, either created fresh or pasted. Both paths add the object to the
 * block's model collection first and then share one helper that creates the tree node, records it,
 * attaches it and raises the child-added notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.BusinessLogic.DurationCounters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters
{
    internal class DurationCountersProcessingBlockTreeNode : XmlChildHierarchicalTreeNode<DurationCountersProcessingBlockGraphNode, DurationCountersProcessingBlock>
    {
        /// <summary>
        /// Holds the child tree nodes that GetChildren returns. It must exist before the
        /// constructor loop runs, since the helper appends to it.
        /// </summary>
        private readonly List<DurationCountersGroupTreeNode> m_durationCountersGroupTreeNodes;

        #region Constructor

        public DurationCountersProcessingBlockTreeNode(
            DurationCountersProcessingBlockGraphNode graphNode,
            IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Sized to the current number of groups, since the loop adds one node per group.
            m_durationCountersGroupTreeNodes = new List<DurationCountersGroupTreeNode>(graphNode.ConfigurationObject.DurationCountersGroups.Count);

            foreach (var durationCountersGroup in graphNode.ConfigurationObject.DurationCountersGroups)
            {
                CreateDurationCountersGroupTreeNode(durationCountersGroup, factory);
            }
        }

        #endregion

        #region Overrides of ConfiguratorTreeNode

        public override bool IsVisibleInGallery => true;

        public override bool CanCopy => true;

        public override bool CanPaste => true;

        #endregion

        #region Overrides of XmlChildHierarchicalTreeNode<DurationCountersProcessingBlock,DurationCountersProcessingBlockGraphNode>

        /// <summary>
        /// Only group nodes are handled, and any other node is silently ignored. The model
        /// collection of groups is left as it is here; only the child list, the parent link and the
        /// removal notification change.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is DurationCountersGroupTreeNode)
            {
                var item = (DurationCountersGroupTreeNode)node;
                m_durationCountersGroupTreeNodes.Remove(item);
                item.Parent = null;
                NotifyChildRemoved(item);
            }
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // The single action carries a fixed Guid and routes creation and pasting to the two
            // callbacks below.
            return new IConfiguratorTreeNodeAction[]
                {
                    new NewChildTreeNodeAction(DurationCountersConfigurationNodeTypeProvider.DurationCountersGroup, new Guid("{33DDE164-657A-45F9-B072-E3F20E410935}"), CreateNewDurationCountersGroupNode, PasteDurationCountersGroupNode)
                };
        }

        protected override IEnumerable<T> GetChildren<T>()
        {
            // Cast is lazy, so an incompatible T throws only during enumeration.
            return m_durationCountersGroupTreeNodes.Cast<T>();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DurationCountersProcessingBlockPane) };
        }

        #endregion

        #region Private Methods

        private IConfiguratorTreeNode CreateNewDurationCountersGroupNode(
            NewChildTreeNodeAction sender,
            IWin32Window guiOwner,
            IConfiguratorTreeNode parentNode,
            IConfiguratorTreeFactory factory)
        {
            var durationCountersGroup = new DurationCountersGroup();
            Object.DurationCountersGroups.Add(durationCountersGroup);

            // Unlike entities groups, a new group gets the created name as is, with no placeholder
            // appended.
            durationCountersGroup.Name = sender.GetCreatedObjectName(this);

            return CreateDurationCountersGroupTreeNode(durationCountersGroup, factory);
        }


        private IConfiguratorTreeNode PasteDurationCountersGroupNode(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // A pasted node that is not a group throws before the model is changed.
            var lantariaChild = configurationNode as DurationCountersGroup;
            if (lantariaChild == null)
            {
                throw new ArgumentException("Configuration node for paste is not a duration counters group", nameof(configurationNode));
            }

            Object.DurationCountersGroups.Add(lantariaChild);
            return CreateDurationCountersGroupTreeNode(lantariaChild, factory);
        }

        private IConfiguratorTreeNode CreateDurationCountersGroupTreeNode(
            DurationCountersGroup durationCountersGroup,
            IConfiguratorTreeFactory factory)
        {
            // Constructing the group node also builds tree nodes for all the entities groups the
            // group already contains.
            var durationCountersGroupTreeNode = new DurationCountersGroupTreeNode(
                ConfiguratorGraphFactory.GetNode(durationCountersGroup, e => new DurationCountersGroupGraphNode(e)),
                factory);
            m_durationCountersGroupTreeNodes.Add(durationCountersGroupTreeNode);
            // The parent is assigned before the notification, so observers see an attached node.
            durationCountersGroupTreeNode.Parent = this;
            NotifyChildAdded(durationCountersGroupTreeNode);
            return durationCountersGroupTreeNode;
        }

        #endregion
    }
}
