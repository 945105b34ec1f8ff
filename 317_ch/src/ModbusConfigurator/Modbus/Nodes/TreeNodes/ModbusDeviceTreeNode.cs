/*
 * Builds and maintains the configurator tree under one Modbus device in the hardware view, with
 * one child node per processing block and per states group. The constructor creates a child for
 * each active element already on the device. The new, paste and import actions first add the
 * element to the device's collection, then create its tree node through the shared Create helpers
 * and set Helper.HasChanges. Each helper appends the node to its list, sets the node's Parent to
 * this node and raises NotifyChildAdded. RemoveChildNode reverses the tree side only and leaves
 * the device's collections unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Client.Configurator;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes;
using ImportProcessingBlockTreeNodeAction = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions.ImportProcessingBlockTreeNodeAction;
using ImportStatesGroupTreeNodeAction = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions.ImportStatesGroupTreeNodeAction;
using Lantaria.Modbus.Configuration.ImportExport;
using ModbusProcessingBlockTreeNode = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.ModbusProcessingBlockTreeNode;
using ModbusProcessingBlockGraphNode = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.ModbusProcessingBlockGraphNode;
using ModbusStatesGroupGraphNode = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes.ModbusStatesGroupGraphNode;

namespace ModbusConfigurator.Modbus.Nodes.TreeNodes;

/// <summary>
/// TGraphNode must wrap the same TModbusDevice type, so the device's ProcessingBlocks and
/// StatesGroups are reached through the graph node and Object without casts.
/// </summary>
internal class ModbusDeviceTreeNode<TGraphNode, TModbusDevice>
    : XmlChildHierarchicalTreeNode<TGraphNode, TModbusDevice>
    where TGraphNode : ModbusDeviceGraphNode<TModbusDevice>
    where TModbusDevice : ModbusDevice
{
    /// <summary>
    /// Child nodes in the order they were created; GetChildren yields this list before
    /// _statesGroupNodes. It changes only through the Create helpers and RemoveChildNode.
    /// </summary>
    private readonly List<ModbusProcessingBlockTreeNode> _processingBlockNodes;
    private readonly List<ModbusStatesGroupTreeNode> _statesGroupNodes;

    #region Constructor

    public ModbusDeviceTreeNode(TGraphNode graphNode, IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
        // The capacity comes from Count, while the loops below create nodes only for
        // ActiveElements, so the list may end up shorter than its reserved size.
        _processingBlockNodes = new List<ModbusProcessingBlockTreeNode>(
            graphNode.ConfigurationObject.ProcessingBlocks.Count);
        _statesGroupNodes = new List<ModbusStatesGroupTreeNode>(
            graphNode.ConfigurationObject.StatesGroups.Count);

        // Both lists must exist before these loops run, because each Create helper appends to
        // them.
        foreach (var processingBlock in graphNode.ConfigurationObject.ProcessingBlocks.ActiveElements)
            CreateProcessingBlockTreeNode(processingBlock, factory);

        foreach (var statesGroup in graphNode.ConfigurationObject.StatesGroups.ActiveElements)
            CreateStatesGroupTreeNode(statesGroup, factory);
    }

    #endregion Constructor

    #region Remove Child

    /// <summary>
    /// Only the tree node is detached; the block or group stays in the device's collections. Nodes
    /// of any other type are ignored. Parent is cleared and NotifyChildRemoved is raised even if
    /// List.Remove finds nothing to remove.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
        switch (node)
        {
            case ModbusProcessingBlockTreeNode processingBlockNode:
                _processingBlockNodes.Remove(processingBlockNode);
                processingBlockNode.Parent = null;
                NotifyChildRemoved(processingBlockNode);
                break;

            case ModbusStatesGroupTreeNode statesGroupNode:
                _statesGroupNodes.Remove(statesGroupNode);
                statesGroupNode.Parent = null;
                NotifyChildRemoved(statesGroupNode);
                break;
        }
    }

    /// <summary>
    /// The collection expression copies both lists into a new collection, so callers may add or
    /// remove children while they iterate the result. Cast throws InvalidCastException when a node
    /// is not a TChild.
    /// </summary>
    protected override IEnumerable<TChild> GetChildren<TChild>() =>
        [.. _processingBlockNodes.Cast<TChild>(), .. _statesGroupNodes.Cast<TChild>()];

    #endregion Remove Child

    #region Actions

    /// <summary>
    /// Each action carries its own fixed Guid. The two NewChildTreeNodeAction entries take one
    /// callback for a freshly created element and one for a pasted element. The import actions take
    /// a callback that adds the block or group, and a second one that adds an entity under a block
    /// or group that is already a child.
    /// </summary>
    protected override IConfiguratorTreeNodeAction[] BuildActions() =>
    [
        // new ProcessingBlock
        new NewChildTreeNodeAction(
            ModbusConfigurationNodeTypeProvider.ModbusProcessingBlock,
            new Guid("b8c137e3-063e-4ca4-8ca5-9c3018c9395e"),
            CreateNodeFromNewProcessingBlock,
            CreateNodeFromPastProcessingBlock
        ),
        // new StatesGroup
        new NewChildTreeNodeAction(
            ModbusConfigurationNodeTypeProvider.ModbusStatesGroup,
            new Guid("51f5e103-9248-4510-8db3-7cd924bf6b5c"),
            CreateNodeFromNewStatesGroup,
            CreateNodeFromPasteStatesGroup
        ),
        // add existing ProcessingBlock
        new ImportProcessingBlockTreeNodeAction(new Guid("da18535b-afe0-45e0-85cf-b8fbf13ef72b"), false, AddProcessingBlockTreeNode,
            (processingBlock, dataEntity, factory) =>
            {
                // CreateDataEntityTreeNode looks the block node up with Single, so the block must
                // already have been added here through AddProcessingBlockTreeNode. The casts throw
                // if the import hands over non-Modbus types.
                CreateDataEntityTreeNode((ModbusProcessingBlock)processingBlock, (ModbusDataEntity)dataEntity, factory);
                Helper.HasChanges = true;
            }, Object),
        // remove ProcessingBlock
        new ModbusProcessingBlockExportAction(new Guid("9f9ff701-78dd-45e6-857c-bdb9d18dfc16"), false, Object),
        // add existing StatesGroup
        new ImportStatesGroupTreeNodeAction(new Guid("3387f7dd-b274-484f-b0b2-d3c02cc6ea81"), false,
            AddStatesGroupTreeNode,
            (statesGroup, stateEntity, factory) =>
            {
                // Like the data entity callback above, this needs the states group node to exist
                // already, and the casts throw on non-Modbus types.
                CreateBooleanStateEntityTreeNode(
                    (ModbusStatesGroup)statesGroup,
                    (ModbusBooleanStateEntity)stateEntity,
                    factory);
                Helper.HasChanges = true;
            }, Object),
        // remove existing StatesGroup
        new ModbusStatesGroupExportAction(new Guid("a31ce537-609a-4a28-8e4c-18533b418c90"), false, Object)
    ];

    #endregion Actions

    #region Add TreeNode

    /// <summary>
    /// 在子节点列表中创建新的处理块和数据实体节点.
    /// </summary>
    /// <param name="processingBlock">需要创建节点树的处理块.</param>
    /// <param name="factory"></param>
    /// <returns>新创建的处理块节点.</returns>
    private ModbusProcessingBlockTreeNode CreateProcessingBlockTreeNode(ModbusProcessingBlock processingBlock,
        IConfiguratorTreeFactory factory)
    {
        // The lambda tells ConfiguratorGraphFactory.GetNode how to build a graph node for this
        // block when it needs one.
        var processingBlockNode = new ModbusProcessingBlockTreeNode(
            ConfiguratorGraphFactory.GetNode(processingBlock,
                (ModbusProcessingBlock pb) => new ModbusProcessingBlockGraphNode(pb)),
            factory);
        // This helper does not touch Object.ProcessingBlocks. The constructor relies on that
        // because its blocks are already on the device, while the add paths put the block into the
        // collection themselves before calling here.
        _processingBlockNodes.Add(processingBlockNode);
        processingBlockNode.Parent = this;

        // The node is already in the list and has its Parent set, so GetChildren includes it when
        // listeners react to NotifyChildAdded.
        NotifyChildAdded(processingBlockNode);

        return processingBlockNode;
    }

    /// <summary>
    /// 在子节点列表中创建新的状态组和状态实体节点.
    /// </summary>
    /// <param name="statesGroup">需要创建节点树的状态组.</param>
    /// <param name="factory"></param>
    /// <returns>新创建的状态组节点.</returns>
    private ModbusStatesGroupTreeNode CreateStatesGroupTreeNode(ModbusStatesGroup statesGroup, IConfiguratorTreeFactory factory)
    {
        // This mirrors CreateProcessingBlockTreeNode for states groups and likewise leaves
        // Object.StatesGroups unchanged.
        var statesGroupNode = new ModbusStatesGroupTreeNode(
            ConfiguratorGraphFactory.GetNode(statesGroup,
                (ModbusStatesGroup s) => new ModbusStatesGroupGraphNode(s)),
            factory);
        _statesGroupNodes.Add(statesGroupNode);
        statesGroupNode.Parent = this;

        NotifyChildAdded(statesGroupNode);

        return statesGroupNode;
    }

    /// <summary>
    /// 在处理块节点下创建data entity节点
    /// </summary>
    /// <param name="processingBlock"></param>
    /// <param name="dataEntity">data entity</param>
    private void CreateDataEntityTreeNode(ModbusProcessingBlock processingBlock, ModbusDataEntity dataEntity, IConfiguratorTreeFactory factory)
    {
        // Single throws InvalidOperationException if no child node, or more than one, wraps a
        // block equal to processingBlock.
        var processingBlockNode = _processingBlockNodes.Single(pbn => pbn.Object.Equals(processingBlock));
        processingBlockNode.CreateDataEntityTreeNode(dataEntity, factory);
    }

    /// <summary>
    /// Creates the boolean state entity tree node.
    /// </summary>
    /// <param name="statesGroup">The states group.</param>
    /// <param name="booleanStateEntity">The boolean state entity.</param>
    /// <param name="factory">The factory.</param>
    private void CreateBooleanStateEntityTreeNode(ModbusStatesGroup statesGroup, ModbusBooleanStateEntity booleanStateEntity, IConfiguratorTreeFactory factory)
    {
        // This lookup has the same exactly-one rule as CreateDataEntityTreeNode, applied to the
        // states group nodes.
        var statesGroupNode = _statesGroupNodes.Single(pbn => pbn.Object.Equals(statesGroup));
        statesGroupNode.CreateBooleanStateEntityTreeNode(booleanStateEntity, factory);
    }

    /// <summary>
    /// Adds the processing block tree node.
    /// </summary>
    /// <param name="processingBlock">The processing block.</param>
    /// <param name="factory">The factory.</param>
    private void AddProcessingBlockTreeNode(ProcessingBlock processingBlock, IConfiguratorTreeFactory factory)
    {
        // The cast throws InvalidCastException for a ProcessingBlock that is not a
        // ModbusProcessingBlock. In that case nothing is added to the model or the tree.
        Object.ProcessingBlocks.Add((ModbusProcessingBlock)processingBlock);
        CreateProcessingBlockTreeNode((ModbusProcessingBlock)processingBlock, factory);
        Helper.HasChanges = true;
    }

    /// <summary>
    /// Adds the states group tree node.
    /// </summary>
    /// <param name="statesGroup">The states group.</param>
    /// <param name="factory">The factory.</param>
    private void AddStatesGroupTreeNode(StatesGroup statesGroup, IConfiguratorTreeFactory factory)
    {
        // The model is updated before the tree node is created, the same order the other add paths
        // use.
        Object.StatesGroups.Add((ModbusStatesGroup)statesGroup);
        CreateStatesGroupTreeNode((ModbusStatesGroup)statesGroup, factory);
        Helper.HasChanges = true;
    }

    /// <summary>
    /// Creates the node from past processing block.
    /// </summary>
    /// <param name="configurationNode">The configuration node.</param>
    protected IConfiguratorTreeNode CreateNodeFromPastProcessingBlock(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
        IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        // A null configurationNode also fails this pattern test, so null ends in the
        // ArgumentException as well.
        if (configurationNode is not ModbusProcessingBlock processingBlock)
        {
            throw new ArgumentException(@"Wrong configuration node type.", nameof(configurationNode));
        }

        // The pasted block is added to the model as it is received. Giving it a name or identity
        // of its own is left to whoever produced configurationNode.
        Object.ProcessingBlocks.Add(processingBlock);
        Helper.HasChanges = true;

        return CreateProcessingBlockTreeNode(processingBlock, factory);
    }

    /// <summary>
    /// Creates the node from past states group.
    /// </summary>
    /// <param name="configurationNode">The configuration node.</param>
    private IConfiguratorTreeNode CreateNodeFromPasteStatesGroup(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode,
        IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        // A null configurationNode, or one of another type, throws before the device or the tree
        // is changed.
        if (configurationNode is not ModbusStatesGroup statesGroup)
        {
            throw new ArgumentException(@"Wrong configuration node type.", nameof(configurationNode));
        }

        Object.StatesGroups.Add(statesGroup);
        Helper.HasChanges = true;

        return CreateStatesGroupTreeNode(statesGroup, factory);
    }

    /// <summary>
    /// Creates the node from new processing block.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewProcessingBlock(NewChildTreeNodeAction sender,
        System.Windows.Forms.IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // The block joins Object.ProcessingBlocks before GetCreatedObjectName is called with this
        // node. Its name is set before CreateProcessingBlockTreeNode runs, so the tree node is
        // created with the final name.
        var pb = new ModbusProcessingBlock();
        Object.ProcessingBlocks.Add(pb);
        pb.Name = sender.GetCreatedObjectName(this);
        Helper.HasChanges = true;

        return CreateProcessingBlockTreeNode(pb, factory);
    }

    /// <summary>
    /// Creates the node from new states group.
    /// </summary>
    private IConfiguratorTreeNode CreateNodeFromNewStatesGroup(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
    {
        // This follows the same order as CreateNodeFromNewProcessingBlock: add to the device, name
        // it, flag changes, then build the tree node.
        var statesGroup = new ModbusStatesGroup();
        Object.StatesGroups.Add(statesGroup);
        statesGroup.Name = sender.GetCreatedObjectName(this);
        Helper.HasChanges = true;

        return CreateStatesGroupTreeNode(statesGroup, factory);
    }

    #endregion Add TreeNode
}
