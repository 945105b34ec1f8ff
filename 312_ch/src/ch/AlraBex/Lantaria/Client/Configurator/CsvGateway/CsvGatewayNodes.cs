/*
 * Builds the configurator's tree of nodes for a CSV gateway. The gateway node has one child node
 * per processing block, and each processing-block node has scalar and vector data-entity child
 * nodes. Each tree node wraps a graph node obtained through ConfiguratorGraphFactory.GetNode
 * together with its configuration object. When a user creates, pastes or imports an item, the code
 * adds it to the model collection first, then builds the tree node, sets its Parent, raises
 * NotifyChildAdded and sets Helper.HasChanges. Removal undoes only the tree-side bookkeeping.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway
{
    using CsvGateway = ch.AlraBex.Lantaria.CsvGateway.Configuration.CsvGateway;
    using TreeNodeActions = ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;

    /// <summary>
    /// Tree node for the gateway itself, shown in the Hardware view, whose children are the
    /// processing-block nodes kept in _processingBlockNodes.
    /// </summary>
    internal class CsvGatewayNode : XmlChildHierarchicalTreeNode<CsvGatewayGraphNode, CsvGateway>
    {
        /// <summary>
        /// Builds a child node for every processing block already in the model. Unlike the
        /// user-driven paths, it neither adds blocks to ProcessingBlocks nor sets
        /// Helper.HasChanges, because the blocks already exist.
        /// </summary>
        public CsvGatewayNode(CsvGatewayGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // The list is sized to the current block count, so the loop below fills it without
            // regrowing.
            _processingBlockNodes = new List<CsvGatewayProcessingBlockNode>(graphNode.ConfigurationObject.ProcessingBlocks.Count);
            foreach (CsvGatewayProcessingBlock processingBlock in graphNode.ConfigurationObject.ProcessingBlocks)
                CreateProcessingBlockTreeNode(processingBlock, factory);
        }

        /// <summary>
        /// Only processing-block nodes are handled and any other node is ignored. This detaches the
        /// node from the tree list and clears its Parent. It does not touch
        /// Object.ProcessingBlocks.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            if (node is CsvGatewayProcessingBlockNode  processingBlockNode)
            {
                _processingBlockNodes.Remove(processingBlockNode);
                processingBlockNode.Parent = null;
                NotifyChildRemoved(processingBlockNode);
            }
        }

        /// <summary>
        /// Cast is lazy, so a TChild that the block nodes cannot be cast to throws
        /// InvalidCastException only when the result is enumerated.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>() => _processingBlockNodes.Cast<TChild>();
        /// <summary>
        /// Four actions: create or paste a block, import blocks and their entities, export a block,
        /// and export a data template, all bound to this gateway's Object.
        /// </summary>
        protected override TreeNodeActions.IConfiguratorTreeNodeAction[] BuildActions() =>
            new List<TreeNodeActions.IConfiguratorTreeNodeAction>
            {
                new TreeNodeActions.NewChildTreeNodeAction(CsvGatewayConfigurationNodeTypeProvider.CsvGatewayProcessingBlock,
                                  new Guid("9F4D98FB-C868-4C56-B295-6AC84D467A70"), // CreateNodeFromNewProcessingBlockHandler
                    CreateNodeFromNewProcessingBlock, CreateNodeFromPastProcessingBlock),
                new CsvGatewayImportProcessingBlockTreeNodeAction(
                    new Guid("D92733E6-87D1-4688-80C2-C81652BAE141"), false, (processingBlock, factory) =>
                    {
                        // Import callback for a whole block, which adds it to the model and the
                        // tree in that order.
                        AddProcessingBlockTreeNode((CsvGatewayProcessingBlock)processingBlock, factory);
                    },
                    (processingBlock, dataEntity, factory) =>
                    {
                        // Import callback for an entity whose block node must already exist, for
                        // example one added through the block callback above.
                        CreateDataEntityTreeNode((CsvGatewayProcessingBlock)processingBlock, (CsvGatewayDataEntity)dataEntity, factory);
                        Helper.HasChanges = true;
                    },
                    Object),
                new Standard.Services.ExportProcessingBlockTreeNodeActionWrapper(new Guid("68FC881D-2921-793D-7EDF-A3254764910B"), false, Object),
                new CsvGatewayExportDataTemplateTreeNodeAction(new Guid("03BFCC0C-2521-493D-7EDF-A3214764880F"), Object)
            }.ToArray();

        /// <summary>
        /// The gateway node offers a single parameter pane.
        /// </summary>
        protected override Type[] GetPaneTypes() => new[]
        {
            typeof(CsvGatewayPane)
        };

        /// <summary>
        /// Shared by the constructor and every creation path. The node is added to
        /// _processingBlockNodes before Parent is set and NotifyChildAdded runs, so GetChildren
        /// already returns it when listeners react.
        /// </summary>
        private CsvGatewayProcessingBlockNode CreateProcessingBlockTreeNode(CsvGatewayProcessingBlock processingBlock, IConfiguratorTreeFactory factory)
        {
            // GetNode receives a lambda that can build a CsvGatewayProcessingBlockGraphNode for
            // the block.
            var processingBlockNode = new CsvGatewayProcessingBlockNode(
                ConfiguratorGraphFactory.GetNode(processingBlock,
                    pb => new CsvGatewayProcessingBlockGraphNode(pb)),
                factory);

            _processingBlockNodes.Add(processingBlockNode);

            processingBlockNode.Parent = this;
            NotifyChildAdded(processingBlockNode);

            return processingBlockNode;
        }

        /// <summary>
        /// Single throws InvalidOperationException when no block node, or more than one, has an
        /// Object equal to processingBlock.
        /// </summary>
        private void CreateDataEntityTreeNode(CsvGatewayProcessingBlock processingBlock, CsvGatewayDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            _processingBlockNodes.Single(pbn => pbn.Object.Equals(processingBlock)).CreateDataEntityTreeNode(dataEntity, factory);
        }

        /// <summary>
        /// Model first, then tree. HasChanges is set only after both succeed.
        /// </summary>
        private void AddProcessingBlockTreeNode(CsvGatewayProcessingBlock processingBlock, IConfiguratorTreeFactory factory)
        {
            Object.ProcessingBlocks.Add(processingBlock);

            CreateProcessingBlockTreeNode(processingBlock, factory);
            Helper.HasChanges = true;
        }

        /// <summary>
        /// Paste handler for the NewChildTreeNodeAction. A null or non-block configurationNode
        /// fails the pattern match and raises ArgumentException before anything is changed.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.IConfiguratorTreeNode CreateNodeFromPastProcessingBlock(TreeNodeActions.NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CsvGatewayProcessingBlock  processingBlock))
                throw new ArgumentException("The processing block is null.", nameof(configurationNode));

            // The pasted block object itself is appended to the model, not a new one built here.
            Object.ProcessingBlocks.Add(processingBlock);

            Helper.HasChanges = true;
            return CreateProcessingBlockTreeNode(processingBlock, factory);
        }

        /// <summary>
        /// Create handler. It makes an empty block, appends it to the model, and names it with the
        /// action's GetCreatedObjectName for this node.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewProcessingBlock(TreeNodeActions.NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiOwner,
    IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var processingBlock = new CsvGatewayProcessingBlock();

            Object.ProcessingBlocks.Add(processingBlock);
            processingBlock.Name = sender.GetCreatedObjectName(this);

            Helper.HasChanges = true;
            return CreateProcessingBlockTreeNode(processingBlock, factory);
        }

        #region Fields

        /// <summary>
        /// Tree-side mirror of the blocks, in the order their nodes were created.
        /// </summary>
        private readonly List<CsvGatewayProcessingBlockNode> _processingBlockNodes;

        #endregion Fields
    }

    internal partial class CsvGatewayProcessingBlockNode : HierarchicalTreeNode<CsvGatewayProcessingBlockGraphNode, CsvGatewayProcessingBlock, HierarchicalTreeNode>
    {
        /// <inheritdoc />
        protected override bool UseOldNameBinding => true;

        /// <inheritdoc />
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // The two checks are independent. A node of neither type is ignored, and the model's
            // Entities collection is left as it is.
            if (node is CsvGatewayScalarDataEntityTreeNode scalarDataEntityTreeNode)
            {
                _scalarDataEntityNodes.Remove(scalarDataEntityTreeNode);
                scalarDataEntityTreeNode.Parent = null;
                NotifyChildRemoved(scalarDataEntityTreeNode);
            }
            if (node is CsvGatewayVectorDataEntityTreeNode vectorDataEntityTreeNode)
            {
                _vectorDataEntityNodes.Remove(vectorDataEntityTreeNode);
                vectorDataEntityTreeNode.Parent = null;
                NotifyChildRemoved(vectorDataEntityTreeNode);
            }
        }

        /// <summary>
        /// Routes an entity to the scalar or vector builder. Any other DataEntity subtype falls
        /// through the switch and gets no node.
        /// </summary>
        public void CreateDataEntityTreeNode(DataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            switch (dataEntity)
            {
                case CsvGatewayScalarDataEntity scalarDataEntity:
                    CreateScalarDataEntityTreeNode(scalarDataEntity, factory);
                    break;

                case CsvGatewayVectorDataEntity vectorDataEntity:
                    CreateVectorDataEntityTreeNode(vectorDataEntity, factory);
                    break;
            }
        }

        /// <summary>
        /// A processing-block node offers a single parameter pane.
        /// </summary>
        protected override Type[] GetPaneTypes() => new[]
        {
            typeof(CsvGatewayProcessingBlockPane),
        };

        /// <summary>
        /// Union yields scalar nodes first, then vector nodes, and drops duplicates by default
        /// equality.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>() =>
            _scalarDataEntityNodes.Cast<TChild>().Union(_vectorDataEntityNodes.Cast<TChild>());

        /// <summary>
        /// Create and paste actions for scalar and vector entities, plus import and export of this
        /// block through its Object.
        /// </summary>
        protected override TreeNodeActions.IConfiguratorTreeNodeAction[] BuildActions() =>
            new List<TreeNodeActions.IConfiguratorTreeNodeAction>
            {
                new TreeNodeActions.NewChildTreeNodeAction(CsvGatewayConfigurationNodeTypeProvider.CsvGatewayScalarDataEntity,
                    new Guid("BB6E4721-E230-4819-C589-D6015325885D"),   // CreateNodeFromNewScalarDataEntityHandler
                    CreateNodeFromNewScalarDataEntity,
                    CreateNodeFromPastScalarDataEntity),

                new TreeNodeActions.NewChildTreeNodeAction(CsvGatewayConfigurationNodeTypeProvider.CsvGatewayVectorDataEntity,
                    new Guid("BB6E4721-E230-4819-C589-D6015325777D"),   // CreateNodeFromNewVectorDataEntityHandler
                    CreateNodeFromNewVectorDataEntity,
                    CreateNodeFromPastVectorDataEntity),

                new CsvGatewayImportProcessingBlockTreeNodeAction(
                    new Guid("D92733E6-87D1-4688-80C2-C81652BAE1A2"), false, Object,
                    (dataEntity, factory) =>
                    {
                        // Import callback for one entity, which is routed by type, and then the
                        // configuration is marked changed.
                        CreateDataEntityTreeNode((CsvGatewayDataEntity)dataEntity, factory);
                        Helper.HasChanges = true;
                    }),

                new Standard.Services.ExportProcessingBlockTreeNodeActionWrapper(new Guid("D92733E6-87D1-4688-80C2-C81652BAE163"), false, Object),
        }.ToArray();

        /// <summary>
        /// Same order as the vector builder below: add to the list, set Parent, then notify, so the
        /// new node is visible to listeners.
        /// </summary>
        private CsvGatewayScalarDataEntityTreeNode CreateScalarDataEntityTreeNode(CsvGatewayScalarDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            // GetNode receives a lambda that can build a CsvGatewayScalarDataEntityGraphNode for
            // the entity.
            var scalarDataEntityTreeNode = new CsvGatewayScalarDataEntityTreeNode(
                ConfiguratorGraphFactory.GetNode(dataEntity,
                 e => new CsvGatewayScalarDataEntityGraphNode(e)),
                factory);

            _scalarDataEntityNodes.Add(scalarDataEntityTreeNode);

            scalarDataEntityTreeNode.Parent = this;
            NotifyChildAdded(scalarDataEntityTreeNode);

            return scalarDataEntityTreeNode;
        }

        private CsvGatewayVectorDataEntityTreeNode CreateVectorDataEntityTreeNode(CsvGatewayVectorDataEntity dataEntity, IConfiguratorTreeFactory factory)
        {
            var vectorDataEntityTreeNode = new CsvGatewayVectorDataEntityTreeNode(
                ConfiguratorGraphFactory.GetNode(dataEntity,
                e => new CsvGatewayVectorDataEntityGraphNode(e)),
                factory);

            _vectorDataEntityNodes.Add(vectorDataEntityTreeNode);

            vectorDataEntityTreeNode.Parent = this;
            NotifyChildAdded(vectorDataEntityTreeNode);

            return vectorDataEntityTreeNode;
        }

        /// <summary>
        /// Paste handler. Anything that is not a scalar entity, null included, raises
        /// ArgumentException before the model changes.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.IConfiguratorTreeNode CreateNodeFromPastScalarDataEntity(
            TreeNodeActions.NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CsvGatewayScalarDataEntity  csvGatewayScalarDataEntity))
                throw new ArgumentException("The scalar data entity is null.", nameof(configurationNode));

            // The entity goes into this block's shared Entities collection, which holds both
            // scalar and vector entities.
            Object.Entities.Add(csvGatewayScalarDataEntity);

            Helper.HasChanges = true;
            return CreateScalarDataEntityTreeNode(csvGatewayScalarDataEntity, factory);
        }

        /// <summary>
        /// Vector counterpart of the scalar paste handler, with the same type check and order of
        /// steps.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.IConfiguratorTreeNode CreateNodeFromPastVectorDataEntity(
            TreeNodeActions.NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            if (!(configurationNode is CsvGatewayVectorDataEntity  csvGatewayVectorDataEntity))
                throw new ArgumentException("The vector data entity is null.", nameof(configurationNode));

            Object.Entities.Add(csvGatewayVectorDataEntity);

            Helper.HasChanges = true;
            return CreateVectorDataEntityTreeNode(csvGatewayVectorDataEntity, factory);
        }

        /// <summary>
        /// Create handler. It appends an empty scalar entity to Entities, then names it with
        /// GetCreatedObjectName for this node.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewScalarDataEntity(TreeNodeActions.NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiOwner,
            IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var csvGatewayScalarDataEntity = new CsvGatewayScalarDataEntity();

            Object.Entities.Add(csvGatewayScalarDataEntity);
            csvGatewayScalarDataEntity.Name = sender.GetCreatedObjectName(this);

            Helper.HasChanges = true;
            return CreateScalarDataEntityTreeNode(csvGatewayScalarDataEntity, factory);
        }

        /// <summary>
        /// Vector counterpart of the scalar create handler.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewVectorDataEntity(TreeNodeActions.NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiOwner,
            IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var csvGatewayVectorDataEntity = new CsvGatewayVectorDataEntity();

            Object.Entities.Add(csvGatewayVectorDataEntity);
            csvGatewayVectorDataEntity.Name = sender.GetCreatedObjectName(this);

            Helper.HasChanges = true;
            return CreateVectorDataEntityTreeNode(csvGatewayVectorDataEntity, factory);
        }


        #region Fields

        /// <summary>
        /// Scalar and vector nodes are kept in separate lists, while the model stores both kinds in
        /// one Entities collection.
        /// </summary>
        private readonly List<CsvGatewayScalarDataEntityTreeNode> _scalarDataEntityNodes;
        private readonly List<CsvGatewayVectorDataEntityTreeNode> _vectorDataEntityNodes;

        #endregion Fields
    }

    /// <summary>
    /// Graph node for a gateway configuration object that adds nothing to its base class.
    /// </summary>
    internal class CsvGatewayGraphNode : ConfigurationNodeGraphNode<CsvGateway>
    {
        public CsvGatewayGraphNode(CsvGateway configurationObject)
            : base(configurationObject)
        {
        }
    }
}
