/*
 * Shows a Modbus processing block in the configurator tree and keeps one child tree node per data
 * entity in its Entities collection. The constructor builds child nodes for the entities already
 * present. After that, children come from the node's actions: a new entity, a pasted one, or an
 * existing one passed to the action's callback. The new and paste handlers add the entity to the
 * model and set Helper.HasChanges. Every path ends in CreateDataEntityTreeNode, which records the
 * child, sets its Parent and raises NotifyChildAdded. RemoveChildNode undoes only the tree side.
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
using ModbusDataEntityTreeNode = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.ModbusDataEntityTreeNode;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes;

internal class ModbusProcessingBlockTreeNode : HierarchicalTreeNode<ModbusProcessingBlockGraphNode, ModbusProcessingBlock, HierarchicalTreeNode>
{
	/// <summary>
	/// Holds the child tree nodes in the order they were created. GetChildren exposes exactly this
	/// list, so it is the node's only record of its children.
	/// </summary>
	private readonly List<ModbusDataEntityTreeNode> _dataEntityNodes;

	protected override bool UseOldNameBinding => true;

	public ModbusProcessingBlockTreeNode(ModbusProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
		// The list has to exist before the loop because CreateDataEntityTreeNode appends to it.
		// Its capacity is sized to the current entity count.
		_dataEntityNodes = new List<ModbusDataEntityTreeNode>(((BaseConfiguratorGraphNode<ModbusProcessingBlock>)graphNode).ConfigurationObject.Entities.Count);
		foreach (ModbusDataEntity entity in ((BaseConfiguratorGraphNode<ModbusProcessingBlock>)graphNode).ConfigurationObject.Entities)
		{
			CreateDataEntityTreeNode(entity, factory);
		}
	}

	/// <summary>
	/// Only data entity nodes are handled, and any other node type passes through without effect.
	/// The entity itself stays in the processing block's Entities collection.
	/// </summary>
	public override void RemoveChildNode(IHierarchicalTreeNode node)
	{
		if (node is ModbusDataEntityTreeNode dataEntityTreeNode)
		{
			_dataEntityNodes.Remove(dataEntityTreeNode);
			((HierarchicalTreeNode)dataEntityTreeNode).Parent = null;
			NotifyChildRemoved((ConfiguratorTreeNode)(object)dataEntityTreeNode);
		}
	}

	public ModbusDataEntityTreeNode CreateDataEntityTreeNode(ModbusDataEntity dataEntity, IConfiguratorTreeFactory factory)
	{
		// The graph node comes from ConfiguratorGraphFactory.GetNode, which is given a lambda that
		// builds a ModbusDataEntityGraphNode from the entity.
		ModbusDataEntityTreeNode dataEntityTreeNode = new ModbusDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<ModbusDataEntity, ModbusDataEntityGraphNode>(dataEntity, (ModbusDataEntity e) => new ModbusDataEntityGraphNode(e)), factory);
		_dataEntityNodes.Add(dataEntityTreeNode);
		((HierarchicalTreeNode)dataEntityTreeNode).Parent = this;
		NotifyChildAdded((ConfiguratorTreeNode)(object)dataEntityTreeNode);
		return dataEntityTreeNode;
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1] { typeof(ModbusProcessingBlockPane) };
	}

	/// <summary>
	/// Cast is deferred, so a TChild that data entity nodes cannot be cast to fails with
	/// InvalidCastException only when the result is enumerated.
	/// </summary>
	protected override IEnumerable<TChild> GetChildren<TChild>()
	{
		return _dataEntityNodes.Cast<TChild>();
	}

	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		return new List<IConfiguratorTreeNodeAction>
		{
			(IConfiguratorTreeNodeAction)new NewChildTreeNodeAction(ModbusConfigurationNodeTypeProvider.ModbusDataEntity, new Guid(TextResource.nodemenu_actions_new + " " + TextResource.nodemenu_modbus_DataEntity), CreateNodeFromNewDataEntity, CreateNodeFromPastDataEntity),
			(IConfiguratorTreeNodeAction)new ExistingDataEntityTreeNodeAction(new Guid(TextResource.nodemenu_actions_existing_new + " " + TextResource.nodemenu_modbus_DataEntity), false, base.Object, delegate(DataEntity dataEntity, IConfiguratorTreeFactory factory)
			{
				CreateDataEntityTreeNode((ModbusDataEntity)(object)dataEntity, factory);
				Helper.HasChanges = true;
			}),
			(IConfiguratorTreeNodeAction)new UsedInDataEntityTreeNodeAction(new Guid(TextResource.nodemenu_actions_existing_used_in + " " + TextResource.nodemenu_modbus_DataEntity), false, base.Object)
		}.ToArray();
	}

	/// <summary>
	/// Paste handler: anything other than a ModbusDataEntity is refused with ArgumentException
	/// before the model or the tree is touched.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromPastDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		if (!(configurationNode is ModbusDataEntity modbusDataEntity))
		{
			throw new ArgumentException(TextResource.nodemenu_actions_could_only_paste_value + " ModbusDataEntity", "configurationNode");
		}
		base.Object.Entities.Add(modbusDataEntity);
		Helper.HasChanges = true;
		return CreateDataEntityTreeNode(modbusDataEntity, factory);
	}

	private IConfiguratorTreeNode CreateNodeFromNewDataEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
	{
		ModbusDataEntity modbusDataEntity = new ModbusDataEntity();
		base.Object.Entities.Add(modbusDataEntity);
		modbusDataEntity.Name = sender.GetCreatedObjectName(this);
		Helper.HasChanges = true;
		return CreateDataEntityTreeNode(modbusDataEntity, factory);
	}
}
