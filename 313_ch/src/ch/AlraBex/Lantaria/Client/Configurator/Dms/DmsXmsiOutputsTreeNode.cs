/*
 * Groups the relays of one Xmsi module under a fixed outputs node and follows the module's Relays
 * collection with a list of relay tree nodes. The constructor makes a node for each existing
 * relay. The single action from BuildActions adds a new or pasted relay, first to the collection
 * and then as a node. RemoveChildNode detaches nodes without changing the collection.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    /// <summary>
    /// Defines a <see cref="IConfiguratorTreeNode"/> for the 
    /// Outputs <see cref="ConfiguratorTreeNodeBlock"/>
    /// for an <see cref="DmsXmsiModuleTreeNode"/>.
    /// </summary>
    internal class DmsXmsiOutputsTreeNode : HierarchicalTreeNode<DmsXmsiModuleGraphNode, DmsXmsiModule, DmsXmsiModuleTreeNode>
    {
        private readonly List<DmsXmsiRelayTreeNode> m_relayNodes;

        public override string Name => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Grp_Title_DmsXmsiOutputs;
        public override bool IsVisibleInGallery => false;
        public override bool IsMainNode => false;
        public override int SortIndex => 3;
        public override bool IsFixedNode => true;

        public DmsXmsiOutputsTreeNode(DmsXmsiModuleGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // The list is presized to the current relay count; the loop below fills it with one
            // node per relay, in collection order.
            m_relayNodes = new List<DmsXmsiRelayTreeNode>(graphNode.ConfigurationObject.Relays.Count);

            foreach (DmsXmsiRelay relay in graphNode.ConfigurationObject.Relays)
            {
                CreateRelayTreeNode(relay, factory);
            }
        }

        /// <summary>
        /// Only relay nodes are handled: the node leaves the list, loses its parent and the removal
        /// is reported. Any other node is ignored.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is DmsXmsiRelayTreeNode relayNode)
            {
                m_relayNodes.Remove(relayNode);
                relayNode.Parent = null;

                NotifyChildRemoved(relayNode);
            }
        }

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return m_relayNodes.Cast<TChild>();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXmsiRelaysPane) };
        }

        /// <summary>
        /// A single action both creates and pastes relays, with its image taken from the output
        /// relay resource key.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new IConfiguratorTreeNodeAction[]
            {
                new NewChildTreeNodeAction(
                    nodeType: DmsConfigurationNodeTypeProvider.DmsXmsiRelay,
                    guid: new Guid(DmsImageResourceKeys.DmsXmsiOutputRelayTreeNode),
                    newHandler: CreateNodeFromNewRelay,
                    pasteHandler: CreateNodeFromPastRelay),
            };
        }

        #region Certain Outputs Handling Methods

        /// <summary>
        /// Accepts only a DmsXmsiRelay; any other object raises an ArgumentException before the
        /// module is changed. The pasted relay object is added to the module unchanged and then
        /// gets its node.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastRelay(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is DmsXmsiRelay cutRelay))
            {
                throw new ArgumentException($"Cannot paste node of this type. This node only supports {DmsConfigurationNodeTypeProvider.DmsXmsiRelay}.");
            }

            Object.Relays.Add(cutRelay);

            return CreateRelayTreeNode(cutRelay, factory);
        }

        /// <summary>
        /// The relay is added before its id is chosen, so the index counts it: with two relays
        /// already present, Count - 1 is 2. Every item in Relays counts toward this index.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromNewRelay(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            var relay = new DmsXmsiRelay();
            Object.Relays.Add(relay);

            relay.Name = sender.GetCreatedObjectName(this);
            relay.RelayId = NewChildTreeNodeAction.GetNextCreatedObjectId(Object.Relays.Count - 1, DmsXmsiRelay.RelayIds);

            return CreateRelayTreeNode(relay, factory);
        }

        /// <summary>
        /// Shared by the constructor and both handlers. It wraps the relay in a GraphRelay obtained
        /// through ConfiguratorGraphFactory, appends the tree node to the list, makes this group
        /// its parent and announces it.
        /// </summary>
        protected DmsXmsiRelayTreeNode CreateRelayTreeNode(DmsXmsiRelay relay, IConfiguratorTreeFactory factory)
        {
            var node = new DmsXmsiRelayTreeNode(ConfiguratorGraphFactory.GetNode(relay, e => new GraphRelay(e)), factory);
            m_relayNodes.Add(node);
            node.Parent = this;

            NotifyChildAdded(node);

            return node;
        }

        #endregion
    }
}
