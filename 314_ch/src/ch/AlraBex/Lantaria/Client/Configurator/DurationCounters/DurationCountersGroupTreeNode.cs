/*
 * Builds and maintains the tree nodes for the entities groups held by one duration-counters group,
 * and keeps a private list of child nodes in step with the model. At construction it wraps every
 * entities group already in the model. Later children arrive through a single new-child action:
 * its create callback makes a fresh model object and its paste callback adopts an existing one.
 * Both paths first add the object to the model collection. They then go through one shared helper
 * that wraps the object in a graph node, records the tree node, sets its parent and raises the
 * child-added notification.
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
    internal class DurationCountersGroupTreeNode : HierarchicalTreeNode<DurationCountersGroupGraphNode, DurationCountersGroup, DurationCountersProcessingBlockTreeNode>
    {
        /// <summary>
        /// Holds the child tree nodes in the order they were added, and GetChildren exposes exactly
        /// this list. The constructor must create it before its loop runs, because the shared
        /// helper appends to it.
        /// </summary>
        private readonly List<DurationCountersEntitiesGroupTreeNode> m_durationCounterEntitiesGroupTreeNodes;

        #region Constructor

        public DurationCountersGroupTreeNode(
            DurationCountersGroupGraphNode graphNode,
            IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Presized to the model count, since the loop below adds one node per existing
            // entities group.
            m_durationCounterEntitiesGroupTreeNodes =
                new List<DurationCountersEntitiesGroupTreeNode>(graphNode.ConfigurationObject.DurationCounterEntitiesGroups.Count);

            foreach (var durationCounterEntitiesGroup in graphNode.ConfigurationObject.DurationCounterEntitiesGroups)
            {
                CreateDurationCounterEntitiesGroupTreeNode(durationCounterEntitiesGroup, factory);
            }
        }

        #endregion

        #region Overrides of ConfiguratorTreeNode

        public override bool IsVisibleInGallery => true;

        public override bool CanCopy => true;

        public override bool CanPaste => true;

        #endregion

        #region Overrides of HierarchicalTreeNode<DurationCountersGroup>

        /// <summary>
        /// Nodes of any other type are ignored. Only the tree side changes here: the node leaves
        /// the list, loses its parent and a removal notification is raised, while the model
        /// collection is left as it is by this method.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is DurationCountersEntitiesGroupTreeNode)
            {
                var lantariaChild = (DurationCountersEntitiesGroupTreeNode)node;
                m_durationCounterEntitiesGroupTreeNodes.Remove(lantariaChild);
                lantariaChild.Parent = null;
                NotifyChildRemoved(lantariaChild);
            }
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // The action carries a fixed Guid together with the create and paste callbacks below,
            // which it calls to produce the new child node.
            return new IConfiguratorTreeNodeAction[]
                {
                    new NewChildTreeNodeAction(
                        DurationCountersConfigurationNodeTypeProvider.DurationCountersEntitiesGroup,
                        new Guid("{43598298-6BD4-49E5-A62E-6C5A94AAFFB9}"),
                        CreateNewDurationCounterEntitiesGroupNode,
                        PasteDurationCounterEntitiesGroupTreeNode)
                };
        }

        protected override IEnumerable<T> GetChildren<T>()
        {
            // Cast is lazy, so an incompatible T throws only when the result is enumerated.
            return m_durationCounterEntitiesGroupTreeNodes.Cast<T>();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[]
            {
                typeof(DurationCountersGroupPane)
            };
        }

        #endregion

        #region Private Methods

        private IConfiguratorTreeNode CreateNewDurationCounterEntitiesGroupNode(
            NewChildTreeNodeAction sender,
            IWin32Window guiOwner,
            IConfiguratorTreeNode parentNode,
            IConfiguratorTreeFactory factory)
        {
            var durationCountersEntitiesGroup = new DurationCountersEntitiesGroup();
            Object.DurationCounterEntitiesGroups.Add(durationCountersEntitiesGroup);

            // The placeholder is appended so that the child node's Name property can later swap it
            // for threshold and rectifier. For example, a created name Counter is stored as
            // Counter, a space, then the placeholder.
            durationCountersEntitiesGroup.Name = $"{sender.GetCreatedObjectName(this)} {DurationCountersEntitiesGroup.NamePostFixPlaceholders}";

            return CreateDurationCounterEntitiesGroupTreeNode(durationCountersEntitiesGroup, factory);
        }


        private IConfiguratorTreeNode PasteDurationCounterEntitiesGroupTreeNode(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
            IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Anything other than an entities group is rejected before the model is touched, so a
            // failed paste leaves the collection unchanged.
            var lantariaChild = configurationNode as DurationCountersEntitiesGroup;
            if (lantariaChild == null)
            {
                throw new ArgumentException("Configuration node for paste is not a duration counters group", nameof(configurationNode));
            }

            Object.DurationCounterEntitiesGroups.Add(lantariaChild);
            return CreateDurationCounterEntitiesGroupTreeNode(lantariaChild, factory);
        }

        private IConfiguratorTreeNode CreateDurationCounterEntitiesGroupTreeNode(
            DurationCountersEntitiesGroup durationCountersEntitiesGroup,
            IConfiguratorTreeFactory factory)
        {
            // The graph node comes from ConfiguratorGraphFactory, and the lambda is passed along
            // as the way to build one for this model object.
            var durationCountersEntitiesGroupNode = new DurationCountersEntitiesGroupTreeNode(
                ConfiguratorGraphFactory.GetNode(durationCountersEntitiesGroup, e => new DurationCountersEntitiesGroupGraphNode(e)),
                factory);
            m_durationCounterEntitiesGroupTreeNodes.Add(durationCountersEntitiesGroupNode);
            // The parent is set before NotifyChildAdded, so anything reacting to the notification
            // finds the node already attached.
            durationCountersEntitiesGroupNode.Parent = this;
            NotifyChildAdded(durationCountersEntitiesGroupNode);
            return durationCountersEntitiesGroupNode;
        }

        #endregion
    }
}
