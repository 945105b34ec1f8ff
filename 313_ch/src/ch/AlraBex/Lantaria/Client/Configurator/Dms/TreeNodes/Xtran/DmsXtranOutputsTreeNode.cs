/*
 * Groups a module's relays and analog outputs under one fixed, non-gallery tree node in the
 * hardware view. The constructor builds one child node for each relay and analog output already
 * held by the module's configuration object. The two creation actions first add a new or supplied
 * configuration object to the module's list, then build its node. Both paths end in
 * CreateRelayTreeNode or CreateAnalogOutputTreeNode, which wrap the object in a graph node, record
 * the child, set its parent and raise the child-added notification. RemoveChildNode undoes the
 * list and parent bookkeeping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.TreeNodes.Xtran
{
    internal class DmsXtranOutputsTreeNode : HierarchicalTreeNode<XtranModuleGraphNode, DmsXtranModule, DmsXtranModuleTreeNode>
    {
        #region Fields

        /// <summary>
        /// Relay child nodes in creation order. Filled by CreateRelayTreeNode and emptied by
        /// RemoveChildNode; removing a node here does not touch Object.Relays.
        /// </summary>
        private readonly List<DmsXtranRelayTreeNode> m_relayNodes;
        /// <summary>
        /// Analog output child nodes, kept the same way as m_relayNodes but for
        /// Object.AnalogOutputs.
        /// </summary>
        private readonly List<DmsXtranAnalogOutputTreeNode> m_analogOutputNodes;

        #endregion

        public DmsXtranOutputsTreeNode(XtranModuleGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            #region Create relay nodes

            // The list must exist before the loop, because CreateRelayTreeNode adds each new node
            // to it. The capacity matches the number of existing relays.
            m_relayNodes = new List<DmsXtranRelayTreeNode>(graphNode.ConfigurationObject.Relays.Count);
            foreach (DmsXtranRelay relay in graphNode.ConfigurationObject.Relays)
            {
                // Only builds the node: the relay already sits in the module's list, so it is not
                // added again as in the creation actions.
                CreateRelayTreeNode(relay, factory);
            }

            #endregion

            #region Create analog output nodes

            // Built after the relay nodes, so on load the analog output nodes are added and
            // notified after all relays.
            m_analogOutputNodes = new List<DmsXtranAnalogOutputTreeNode>(graphNode.ConfigurationObject.AnalogOutputs.Count);
            foreach (DmsXtranAnalogOutput analogOutput in graphNode.ConfigurationObject.AnalogOutputs)
            {
                CreateAnalogOutputTreeNode(analogOutput, factory);
            }

            #endregion
        }

        public override string Name
        {
            get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Grp_Title_DmsXtranOutputs; }
        }

        public override bool IsVisibleInGallery
        {
            get { return false; }
        }

        public override bool IsMainNode
        {
            get { return false; }
        }

        public override int SortIndex
        {
            get { return 4; }
        }

        public override bool IsFixedNode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Nodes of any other type match neither cast and are ignored. A matching node is taken out
        /// of its list and has its parent cleared before listeners are notified.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            var relayNode = node as DmsXtranRelayTreeNode;
            if (relayNode != null)
            {
                m_relayNodes.Remove(relayNode);
                relayNode.Parent = null;
                NotifyChildRemoved(relayNode);
            }

            var analogOutputNode = node as DmsXtranAnalogOutputTreeNode;
            if (analogOutputNode != null)
            {
                m_analogOutputNodes.Remove(analogOutputNode);
                analogOutputNode.Parent = null;
                NotifyChildRemoved(analogOutputNode);
            }
        }

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Yields relay nodes first, then analog output nodes. LINQ Union also drops any entry
            // equal to one already yielded.
            return m_relayNodes.Cast<TChild>().Union(m_analogOutputNodes.Cast<TChild>());
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] {typeof(DmsXtranOutputsPane)};
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // One action per child kind. Each pairs a node type and a fixed id with a handler for
            // a new object and a handler for a supplied configuration node.
            return new IConfiguratorTreeNodeAction[]
                        {
                            new NewChildTreeNodeAction(
                                DmsConfigurationNodeTypeProvider.DmsXtranRelay,
                                new Guid("915E6768-A057-4afe-B932-B051E1715F84"),
                                CreateNodeFromNewRelay,
                                CreateNodeFromPastRelay),
                            new NewChildTreeNodeAction(
                                DmsConfigurationNodeTypeProvider.DmsXtranAnalogOutput,
                                new Guid("F32BB446-037E-49e7-9024-674204015BC5"),
                                CreateNodeFromNewAnalogOutput,
                                CreateNodeFromPastAnalogOutput)
                        };
        }

        #region Relays

        /// <summary>
        /// Handler for an existing configuration node. A node that is not a DmsXtranRelay is
        /// rejected before anything is changed, so the module's list stays untouched.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastRelay(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var relay = configurationNode as DmsXtranRelay;
            if (null == relay)
            {
                throw new ArgumentException(
                    "configuration node content does not contain a TracyConfigurationNodeExtension",
                    "configurationNode");
            }

            // Add the configuration object from the node to the list
            // in the configuration object.
            Object.Relays.Add(relay);

            return CreateRelayTreeNode(relay, factory);
        }

        protected IConfiguratorTreeNode CreateNodeFromNewRelay(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            // Create new configuration object.
            var relay = new DmsXtranRelay();
            // The relay is added before the id is chosen, so Relays.Count - 1 is the new relay's
            // own index. For example, with two existing relays the new one is passed index 2.
            Object.Relays.Add(relay);

            relay.Name = sender.GetCreatedObjectName(this);
            relay.RelayId = NewChildTreeNodeAction.GetNextCreatedObjectId(Object.Relays.Count - 1, DmsXtranRelay.RelayIds);

            return CreateRelayTreeNode(relay, factory);
        }

        protected DmsXtranRelayTreeNode CreateRelayTreeNode(DmsXtranRelay relay, IConfiguratorTreeFactory factory)
        {
            // GetNode is handed a factory lambda, used to build a DmsXtranRelayGraphNode for the
            // relay.
            var node = new DmsXtranRelayTreeNode(ConfiguratorGraphFactory.GetNode(relay, e => new DmsXtranRelayGraphNode(e)), factory);

            m_relayNodes.Add(node);
            node.Parent = this;

            // Runs after the node is listed and parented, so a listener reacting to the
            // notification already finds it among the children with its parent set.
            NotifyChildAdded(node);

            return node;
        }

        #endregion

        #region Analog outputs

        /// <summary>
        /// Counterpart of CreateNodeFromPastRelay for analog outputs. It likewise rejects a wrong
        /// node type before changing the module's list.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastAnalogOutput(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var analogOutput = configurationNode as DmsXtranAnalogOutput;
            if (null == analogOutput)
            {
                throw new ArgumentException(
                    "configuration node content does not contain a TracyConfigurationNodeExtension",
                    "configurationNode");
            }

            // Add the configuration object from the node to the list
            // in the configuration object.
            Object.AnalogOutputs.Add(analogOutput);

            return CreateAnalogOutputTreeNode(analogOutput, factory);
        }

        protected IConfiguratorTreeNode CreateNodeFromNewAnalogOutput(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            // Create new configuration object.
            var analogOutput = new DmsXtranAnalogOutput();
            Object.AnalogOutputs.Add(analogOutput);

            analogOutput.Name = sender.GetCreatedObjectName(this);

            // Now we want to set some initial settings.
            var nextOutputIdIndex = (Object.AnalogOutputs.Count - 1);
            // The index picks the next entry of the OutputIds table. With three outputs after the
            // add, the index is 2 and OutputIds[2] is used if the table has at least three
            // entries. Beyond the table, OutputId keeps the value the constructor gave it.
            if (nextOutputIdIndex >= 0 && nextOutputIdIndex < DmsXtranAnalogOutput.OutputIds.Length)
            {
                analogOutput.OutputId = DmsXtranAnalogOutput.OutputIds[nextOutputIdIndex];
            }

            // Set the sensitivity to the default unit
            analogOutput.SensitivityElectricalValue = new PhysicalValue(1, analogOutput.SignalTransmissionMode.GetPhysicalQuantity().DefaultUnit);

            return CreateAnalogOutputTreeNode(analogOutput, factory);
        }

        protected DmsXtranAnalogOutputTreeNode CreateAnalogOutputTreeNode(DmsXtranAnalogOutput analogOutput, IConfiguratorTreeFactory factory)
        {
            var node = new DmsXtranAnalogOutputTreeNode(ConfiguratorGraphFactory.GetNode(analogOutput, e => new DmsXtranAnalogOutputGraphNode(e)), factory);

            m_analogOutputNodes.Add(node);
            node.Parent = this;

            // Same ordering as for relays: list and parent first, notification last.
            NotifyChildAdded(node);

            return node;
        }

        #endregion

    }
}
