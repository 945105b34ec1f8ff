/*
 * Builds and maintains the configurator tree node for one OPC UA device, keeping two child lists
 * (processing block nodes and states group nodes) in step with the device's configuration object.
 * The constructor seeds both lists from the active elements, and every later addition goes through
 * the private Create...TreeNode helpers, which append the node, set its Parent and raise the
 * child-added notification. The actions from BuildActions wire the new, paste and import callbacks
 * to these helpers. Each path that adds to the device object also sets Helper.HasChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Configurator;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeNodes
{
    /// <summary>
    /// Represents the tree node for the OPC UA devices.
    /// </summary>
    internal class OpcUaDeviceTreeNode : XmlChildHierarchicalTreeNode<OpcUaDeviceGraphNode, OpcUaDevice>
    {
        /// <summary>
        /// Contains the child nodes for the processing blocks
        /// </summary>
        private readonly List<OpcUaProcessingBlockNode> _processingBlockNodes;
        
        /// <summary>
        /// Contains the child nodes for the states groups
        /// </summary>
        private readonly List<OpcUaStateGroupNode> _statesGroupNodes;

        #region constructors

        /// <summary>
        /// Elements not returned by ActiveElements get no tree node, so the child lists mirror only
        /// the active processing blocks and states groups.
        /// </summary>
        public OpcUaDeviceTreeNode(OpcUaDeviceGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Capacity is the active element count; Count() enumerates ActiveElements once here
            // and again in the loop below.
            _processingBlockNodes = new List<OpcUaProcessingBlockNode>(graphNode.ConfigurationObject.ProcessingBlocks.ActiveElements.Count());

            _statesGroupNodes = new List<OpcUaStateGroupNode>(graphNode.ConfigurationObject.StatesGroups.ActiveElements.Count());

            // initialize processingBlockNodes from existing processing blocks
            foreach (var processingBlock in graphNode.ConfigurationObject.ProcessingBlocks.ActiveElements)
            {
                // The helper stores the node and raises NotifyChildAdded itself, so the returned
                // node is not needed here and construction fires one notification per block.
                this.CreateProcessingBlockTreeNode(processingBlock, factory);
            }

            // States groups are built after processing blocks, the same order in which GetChildren
            // yields them.
            foreach (var statesGroup in graphNode.ConfigurationObject.StatesGroups.ActiveElements)
            {
                this.CreateStatesGroupTreeNode(statesGroup, factory);
            }
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Only the two known child types are handled and any other node is ignored. The device's
        /// configuration collections are not touched here; only the tree list, the Parent link and
        /// the notification change.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is OpcUaProcessingBlockNode processingBlockTreeNode)
            {
                _processingBlockNodes.Remove(processingBlockTreeNode);
                // Clearing Parent detaches the removed node so it no longer refers back to this
                // device.
                processingBlockTreeNode.Parent = null;
                this.NotifyChildRemoved(processingBlockTreeNode);
            }
            else if (node is OpcUaStateGroupNode statesGroupTreeNode)
            {
                _statesGroupNodes.Remove(statesGroupTreeNode);
                statesGroupTreeNode.Parent = null;
                this.NotifyChildRemoved(statesGroupTreeNode);
            }
        }

        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Processing blocks come first, then states groups: with two blocks and one group the
            // sequence is block, block, group. The result is lazy over the live lists, so changing
            // them while it is enumerated throws.
            return _processingBlockNodes.Cast<TChild>().Concat(_statesGroupNodes.Cast<TChild>());
        }

        /// <summary>
        /// Six actions: create or paste a processing block, create or paste a states group, and
        /// import and export for each of those two kinds. The callbacks capture this node and its
        /// Object.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            return new List<IConfiguratorTreeNodeAction>
            {
                new NewChildTreeNodeAction(
                    OpcUaConfigurationNodeTypeProvider.OpcUaProcessingBlock,
                    new Guid(DalneTorConstants.PngResourceOpcUaProcessingBlock),
                    CreateNodeFromNewProcessingBlock,
                    CreateNodeFromPastProcessingBlock),
                new NewChildTreeNodeAction(
                    OpcUaConfigurationNodeTypeProvider.OpcUaStatesGroup,
                    new Guid(DalneTorConstants.PngResourceSortAscending),
                    CreateNodeFromNewStatesGroup,
                    CreateNodeFromPastStatesGroup),
                new OpcUaImportProcessingBlockTreeNodeAction(new Guid(DalneTorConstants.PngResourceAdd),
                    false, 
                    (processingBlock, factory) =>
                        {
                            // The cast throws InvalidCastException if the import hands over
                            // anything other than an OpcUaProcessingBlock.
                            this.AddProcessingBlockTreeNode((OpcUaProcessingBlock)processingBlock, factory);
                        },
                    (processingBlock, dataEntity, factory) =>
                        {
                            // The entity goes under the block's existing child node, so the block
                            // must already have a node in _processingBlockNodes or Single throws.
                            this.CreateDataEntityTreeNode((OpcUaProcessingBlock)processingBlock, (OpcUaScalarDataEntity)dataEntity, factory);
                            Helper.HasChanges = true;
                        }, 
                    this.Object),
                new LantariaConfigurator.OpcUa.OpcUaDevice.TreeNodeActions.ExportOpcUaProcessingBlockTreeNodeAction(
                    new Guid(DalneTorConstants.PngResourceAttachTo),
                    false,
                    this.Object),
                new OpcUaImportStatesGroupTreeNodeAction(
                    new Guid(DalneTorConstants.PngResourceAdd),
                    false,
                    (statesGroup, factory) =>
                        {
                            // Same pattern as the processing block import, with the cast to
                            // OpcUaStatesGroup.
                            this.AddStatesGroupTreeNode((OpcUaStatesGroup)statesGroup, factory);
                        },
                    (statesGroup, stateEntity, factory) =>
                        {
                            // The group must already have exactly one node in _statesGroupNodes
                            // for the lookup to succeed.
                            this.CreateBooleanStateEntityTreeNode((OpcUaStatesGroup)statesGroup, (OpcUaBooleanStateEntity)stateEntity, factory);
                            Helper.HasChanges = true;
                        },
                    this.Object),
                new LantariaConfigurator.OpcUa.OpcUaDevice.TreeNodeActions.ExportOpcUaStatesGroupTreeNodeAction(
                    new Guid(DalneTorConstants.PngResourceAttachTo),
                    false,
                    this.Object)
            }.ToArray();
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] {typeof(OpcUaDevicePane)};
        }

        #endregion public methods

        #region private methods

        private OpcUaProcessingBlockNode CreateProcessingBlockTreeNode(OpcUaProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            // GetNode receives a lambda that wraps the block in a new
            // OpcUaProcessingBlockGraphNode when a graph node has to be built.
            var node = new OpcUaProcessingBlockNode(ConfiguratorGraphFactory.GetNode(processingBlock, p => new OpcUaProcessingBlockGraphNode(p)), factory);

            _processingBlockNodes.Add(node);
            // List entry and Parent are both set before the notification, so listeners already see
            // a fully attached child.
            node.Parent = this;

            this.NotifyChildAdded(node);
            return node;
        }

        private OpcUaStateGroupNode CreateStatesGroupTreeNode(OpcUaStatesGroup statesGroup,
            IConfiguratorTreeFactory factory)
        {
            var node = new OpcUaStateGroupNode(ConfiguratorGraphFactory.GetNode(statesGroup, p => new OpcUaStatesGroupGraphNode(p)), factory);

            _statesGroupNodes.Add(node);
            node.Parent = this;

            this.NotifyChildAdded(node);
            return node;
        }

        /// <summary>
        /// A pasted block is type-checked and added to the device's collection before its tree node
        /// is created, so the configuration and the tree stay paired.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastProcessingBlock(NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is OpcUaProcessingBlock processingBlock))
            {
                // The message only names the method; the parameter name identifies the offending
                // argument.
                throw new ArgumentException($@"Exception in {nameof(CreateNodeFromPastProcessingBlock)}.",
                    nameof(configurationNode));
            }

            this.Object.ProcessingBlocks.Add(processingBlock);
            Helper.HasChanges = true;
            return this.CreateProcessingBlockTreeNode(processingBlock, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromPastStatesGroup(NewChildTreeNodeAction sender,
                    IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            // Mirrors the processing block paste for states groups: wrong type throws, otherwise
            // the group is added to the device and given a node.
            if (!(configurationNode is OpcUaStatesGroup statesGroup))
            {
                throw new ArgumentException($@"Exception in {nameof(CreateNodeFromPastStatesGroup)}.",
                    nameof(configurationNode));
            }

            this.Object.StatesGroups.Add(statesGroup);
            Helper.HasChanges = true;
            return this.CreateStatesGroupTreeNode(statesGroup, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromNewProcessingBlock(NewChildTreeNodeAction sender,
            IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            // A new block is added to the collection first, then named through the action, then
            // the changes flag is set, and only then is its node created.
            var node = new OpcUaProcessingBlock();
            this.Object.ProcessingBlocks.Add(node);
            node.Name = sender.GetCreatedObjectName(this);
            Helper.HasChanges = true;
            return this.CreateProcessingBlockTreeNode(node, factory);
        }

        private IConfiguratorTreeNode CreateNodeFromNewStatesGroup(NewChildTreeNodeAction sender,
            IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            // Same order as for new processing blocks: add, name, flag, then build the tree node.
            var node = new OpcUaStatesGroup();
            this.Object.StatesGroups.Add(node);
            node.Name = sender.GetCreatedObjectName(this);
            Helper.HasChanges = true;
            return this.CreateStatesGroupTreeNode(node, factory);
        }

        private void CreateDataEntityTreeNode(OpcUaProcessingBlock processingBlock,
            OpcUaScalarDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            // Single throws when no node or more than one node holds an Object equal to the block,
            // so each block must appear exactly once among the children.
            this._processingBlockNodes.Single(pbn => pbn.Object.Equals(processingBlock))
                .CreateScalarDataEntityTreeNode(dataEntity, factory);
        }

        private void CreateBooleanStateEntityTreeNode(OpcUaStatesGroup statesGroup,
            OpcUaBooleanStateEntity booleanStateEntity, IConfiguratorTreeFactory factory)
        {
            // Same lookup rule as for processing blocks, applied to the states group nodes.
            this._statesGroupNodes.Single(sgn => sgn.Object.Equals(statesGroup))
                .CreateBooleanStateEntityTreeNode(booleanStateEntity, factory);
        }

        private void AddProcessingBlockTreeNode(OpcUaProcessingBlock processingBlock, IConfiguratorTreeFactory factory)
        {
            // Unlike the paste path, the changes flag here is set after the tree node has been
            // created.
            this.Object.ProcessingBlocks.Add(processingBlock);
            this.CreateProcessingBlockTreeNode(processingBlock, factory);
            Helper.HasChanges = true;
        }

        private void AddStatesGroupTreeNode(OpcUaStatesGroup statesGroup, IConfiguratorTreeFactory factory)
        {
            // The imported group joins the device collection before its node is built, keeping the
            // order used by the other add paths.
            this.Object.StatesGroups.Add(statesGroup);
            this.CreateStatesGroupTreeNode(statesGroup, factory);
            Helper.HasChanges = true;
        }

        #endregion private methods
    }
}
