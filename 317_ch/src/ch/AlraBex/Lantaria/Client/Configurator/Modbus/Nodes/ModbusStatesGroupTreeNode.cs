/*
 * Shows a Modbus states group in the configurator tree, with one child tree node for each boolean
 * state entity in its ModbusStateEntities. The constructor builds nodes for the entities already
 * present. After that, children come from the new, paste and import actions, each of which ends in
 * CreateBooleanStateEntityTreeNode. That method records the node, sets its Parent and raises
 * NotifyChildAdded. The new and paste handlers add the entity to ModbusStateEntities before the
 * tree node is built, and RemoveChildNode detaches only the tree node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes;
using Lantaria.Modbus.Configuration.ImportExport;
using ImportProcessingBlockTreeNodeAction = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions.ImportProcessingBlockTreeNodeAction;
using ImportStatesGroupTreeNodeAction = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions.ImportStatesGroupTreeNodeAction;
using ModbusBooleanStateEntityTreeNode = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.ModbusBooleanStateEntityTreeNode;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes;

internal class ModbusStatesGroupTreeNode : HierarchicalTreeNode<ModbusStatesGroupGraphNode, ModbusStatesGroup, HierarchicalTreeNode>
{
	/// <summary>
	/// Holds the children in creation order and is the sole source for GetChildren.
	/// </summary>
	private readonly List<ModbusBooleanStateEntityTreeNode> _booleanStateEntityNodes;

	public ModbusStatesGroupTreeNode(ModbusStatesGroupGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
		// OfType keeps only ModbusBooleanStateEntity items, so other kinds of state entity in the
		// collection get no tree node. The sequence is enumerated twice, once by Count and once by
		// the loop.
		IEnumerable<ModbusBooleanStateEntity> enumerable = graphNode.ConfigurationObject.ModbusStateEntities.OfType<ModbusBooleanStateEntity>();
		// Created before the loop because each CreateBooleanStateEntityTreeNode call appends to
		// it.
		_booleanStateEntityNodes = new List<ModbusBooleanStateEntityTreeNode>(enumerable.Count());
		foreach (ModbusBooleanStateEntity item in enumerable)
		{
			CreateBooleanStateEntityTreeNode(item, factory);
		}
	}

	/// <summary>
	/// Nodes of any other type are ignored. For a boolean state entity node, the entity itself
	/// remains in ModbusStateEntities.
	/// </summary>
	public override void RemoveChildNode(IHierarchicalTreeNode node)
	{
		if (node is ModbusBooleanStateEntityTreeNode booleanStateEntityTreeNode)
		{
			_booleanStateEntityNodes.Remove(booleanStateEntityTreeNode);
			booleanStateEntityTreeNode.Parent = null;
			NotifyChildRemoved((ConfiguratorTreeNode)(object)booleanStateEntityTreeNode);
		}
	}

	public ModbusBooleanStateEntityTreeNode CreateBooleanStateEntityTreeNode(ModbusBooleanStateEntity booleanStateEntity, IConfiguratorTreeFactory factory)
	{
		// GetNode receives a lambda that wraps the entity in a new
		// ModbusBooleanStateEntityGraphNode.
		ModbusBooleanStateEntityTreeNode booleanStateEntityTreeNode = new ModbusBooleanStateEntityTreeNode(ConfiguratorGraphFactory.GetNode<ModbusBooleanStateEntity, ModbusBooleanStateEntityGraphNode>(booleanStateEntity, (ModbusBooleanStateEntity e) => new ModbusBooleanStateEntityGraphNode(e)), factory);
		_booleanStateEntityNodes.Add(booleanStateEntityTreeNode);
		booleanStateEntityTreeNode.Parent = this;
		NotifyChildAdded((ConfiguratorTreeNode)(object)booleanStateEntityTreeNode);
		return booleanStateEntityTreeNode;
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1] { typeof(ModbusStatesGroupPane) };
	}

	protected override IEnumerable<TChild> GetChildren<TChild>()
	{
		return _booleanStateEntityNodes.Cast<TChild>();
	}

	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		return new List<IConfiguratorTreeNodeAction>
		{
            new NewChildTreeNodeAction(ModbusConfigurationNodeTypeProvider.ModbusBooleanStateEntity, new Guid(ConfiguratorNodeActions.AddNewModbusBooleanStateEntityGuid), CreateNodeFromNewBooleanStateEntity, CreateNodeFromPastBooleanStateEntity),
            new ImportStatesGroupTreeNodeAction(new Guid(ConfiguratorNodeActions.ConfigureModbusBooleanStateEntityGuid), false, base.Object, delegate(LantariaStateEntity stateEntity, IConfiguratorTreeFactory factory)
            {
				// The imported entity is cast to ModbusBooleanStateEntity, so any other
				// LantariaStateEntity makes this callback throw InvalidCastException.
				CreateBooleanStateEntityTreeNode((ModbusBooleanStateEntity)(object)stateEntity, factory);
            }),
            new ModbusStatesGroupExportAction(new Guid(ConfiguratorNodeActions.PasteModbusBooleanStateEntityGuid), false, base.Object)
        }.ToArray();
	}

	private IConfiguratorTreeNode CreateNodeFromPastBooleanStateEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		// A pasted node that is not a ModbusBooleanStateEntity is rejected with ArgumentException
		// naming configurationNode, before the group or the tree changes.
		if (!(configurationNode is ModbusBooleanStateEntity modbusBooleanStateEntity))
		{
			throw new ArgumentException(Properties.Resources.NewChildTreeNodeActions_Invalid_state_entity, "configurationNode");
		}
		base.Object.ModbusStateEntities.Add(modbusBooleanStateEntity);
		return CreateBooleanStateEntityTreeNode(modbusBooleanStateEntity, factory);
	}

	private IConfiguratorTreeNode CreateNodeFromNewBooleanStateEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
	{
		// The entity joins the group's collection before GetCreatedObjectName is asked for its
		// name, with this node passed as the argument.
		ModbusBooleanStateEntity modbusBooleanStateEntity = new ModbusBooleanStateEntity();
		base.Object.ModbusStateEntities.Add(modbusBooleanStateEntity);
		modbusBooleanStateEntity.Name = sender.GetCreatedObjectName(this);
		return CreateBooleanStateEntityTreeNode(modbusBooleanStateEntity, factory);
	}
}
