/*
 * Builds the configurator tree level for a DMS Xtran extraction. It mirrors the extraction's data
 * entities as child tree nodes and keeps the extraction's DataEntities collection and its own
 * child list in step. At construction, each existing entity is sent by its runtime type to one of
 * four Create*TreeNode helpers. Each helper wraps the entity in a graph node from
 * ConfiguratorGraphFactory, appends the tree node to m_entityNodes, sets its Parent and raises
 * NotifyChildAdded. The new and paste handlers used by subclass actions first add the entity to
 * DataEntities and then call the same helper, so both collections grow together. RemoveChildNode
 * only undoes the tree side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// TConfigurationNode must be a DmsXtranExtraction so that DataEntities and ExtractionParent can be
/// reached. The subclasses below fix both type arguments and add a SortIndex offset, a pane and
/// their child actions.
/// </summary>
internal class DmsXtranExtractionTreeNode<TConfigurationGraphNode, TConfigurationNode> : HierarchicalTreeNode<TConfigurationGraphNode, TConfigurationNode, HierarchicalTreeNode>
	where TConfigurationGraphNode : BaseConfiguratorGraphNode<TConfigurationNode>
	where TConfigurationNode : DmsXtranExtraction
{
	/// <summary>
	/// Holds the child tree nodes in creation order. The constructor follows the order of
	/// DataEntities, and later additions are appended. GetChildren exposes this list, so it is the
	/// only source of children for this node.
	/// </summary>
	private readonly List<DmsXtranEntityTreeNodeBase> m_entityNodes;

	public override int SortIndex
	{
		get
		{
			//Fake as the GraphNode is not yet in the parent collection
			switch (GraphNode.ConfigurationObject.ExtractionParent.ParentType)
			{
				case DmsXtranExtractionParentType.MainPath:
					return 10;
				case DmsXtranExtractionParentType.SecondaryPath:
					return 20;
				case DmsXtranExtractionParentType.ProcessingBlock:
					return 30;
				default:
					// Any other parent type makes the getter throw instead of returning a rank.
					throw new NotSupportedException();
			}
		}
	}

	protected override bool UseOldNameBinding => true;

	public DmsXtranExtractionTreeNode(TConfigurationGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory)
		: base(graphNode, view, factory)
	{
		// The capacity is pre-sized to the current entity count; the list still grows when
		// entities are added later.
		m_entityNodes = new List<DmsXtranEntityTreeNodeBase>(graphNode.ConfigurationObject.DataEntities.Count);
		// Each entity is tested against the four concrete kinds in turn. The first match builds
		// its tree node, and continue skips the remaining checks and the final throw.
		foreach (DmsXtranStaticDataEntity item in (IEnumerable<DmsXtranStaticDataEntity>)graphNode.ConfigurationObject.DataEntities)
		{
			DmsXtranScalarDataEntity scalarEntity = item as DmsXtranScalarDataEntity;
			if (scalarEntity != null)
			{
				CreateScalarEntityTreeNode(scalarEntity, factory);
				continue;
			}
			DmsXtranVectorDataEntity vectorEntity = item as DmsXtranVectorDataEntity;
			if (vectorEntity != null)
			{
				CreateVectorEntityTreeNode(vectorEntity, factory);
				continue;
			}
			DmsXtranPhasorDataEntity phasorEntity = item as DmsXtranPhasorDataEntity;
			if (phasorEntity != null)
			{
				CreatePhasorEntityTreeNode(phasorEntity, factory);
				continue;
			}
			DmsXtranFrequencyLineDataEntity frequencyLineEntity = item as DmsXtranFrequencyLineDataEntity;
			if (frequencyLineEntity != null)
			{
				CreateFrequencyLineEntityTreeNode(frequencyLineEntity, factory);
				continue;
			}
			// An entity of none of the four kinds aborts construction with NotSupportedException.
			// A new entity kind therefore needs a branch here, a branch in RemoveChildNode and a
			// Create helper.
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Detaches a child: it removes the node from m_entityNodes, clears its Parent and raises
	/// NotifyChildRemoved. Only the four entity node kinds are handled; any other node falls
	/// through and nothing changes. The entity itself stays in the extraction's DataEntities.
	/// </summary>
	public override void RemoveChildNode(IHierarchicalTreeNode node)
	{
		DmsXtranScalarDataEntityTreeNode nodeScalar = node as DmsXtranScalarDataEntityTreeNode;
		if (nodeScalar != null)
		{
			m_entityNodes.Remove(nodeScalar);
			nodeScalar.Parent = null;
			NotifyChildRemoved(nodeScalar);
			return;
		}
		DmsXtranVectorDataEntityTreeNode nodeVector = node as DmsXtranVectorDataEntityTreeNode;
		if (nodeVector != null)
		{
			m_entityNodes.Remove(nodeVector);
			nodeVector.Parent = null;
			NotifyChildRemoved(nodeVector);
			return;
		}
		DmsXtranPhasorDataEntityTreeNode nodePhasor = node as DmsXtranPhasorDataEntityTreeNode;
		if (nodePhasor != null)
		{
			m_entityNodes.Remove(nodePhasor);
			nodePhasor.Parent = null;
			NotifyChildRemoved(nodePhasor);
			return;
		}
		DmsXtranFrequencyLineDataEntityTreeNode nodeFrequencyLine = node as DmsXtranFrequencyLineDataEntityTreeNode;
		if (nodeFrequencyLine != null)
		{
			m_entityNodes.Remove(nodeFrequencyLine);
			nodeFrequencyLine.Parent = null;
			NotifyChildRemoved(nodeFrequencyLine);
		}
	}

	/// <summary>
	/// Cast is lazy, so if the entity nodes can't be cast to TChild, InvalidCastException is thrown
	/// only when the result is enumerated.
	/// </summary>
	protected override IEnumerable<TChild> GetChildren<TChild>()
	{
		return m_entityNodes.Cast<TChild>();
	}

	/// <summary>
	/// Paste handler. The pasted configuration node must be a scalar entity, otherwise
	/// ArgumentException is thrown. The entity is added to DataEntities before the tree node is
	/// built, so the model and the tree both hold it.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromPastScalarEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		DmsXtranScalarDataEntity entity = configurationNode as DmsXtranScalarDataEntity;
		if (entity == null)
		{
			throw new ArgumentException("", "");
		}
		base.Object.DataEntities.Add(entity);
		return CreateScalarEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// New-item handler. It creates a scalar entity through
	/// DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode, passing this extraction and the
	/// action's DefaultObjectName. It then registers the entity in DataEntities and builds its tree
	/// node.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromNewScalarEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
	{
		DmsXtranScalarDataEntity entity = DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(base.Object, sender.DefaultObjectName);
		base.Object.DataEntities.Add(entity);
		return CreateScalarEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// Gets an XtranScalarDataNode from ConfiguratorGraphFactory.GetNode, whose lambda builds that
	/// graph node from the entity. It then appends, parents and announces the tree node. Parent is
	/// set before NotifyChildAdded, so listeners see an attached child.
	/// </summary>
	protected DmsXtranScalarDataEntityTreeNode CreateScalarEntityTreeNode(DmsXtranScalarDataEntity entity, IConfiguratorTreeFactory factory)
	{
		DmsXtranScalarDataEntityTreeNode node = new DmsXtranScalarDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<DmsXtranScalarDataEntity, XtranScalarDataNode>(entity, e => new XtranScalarDataNode(e)), factory);
		m_entityNodes.Add(node);
		node.Parent = this;
		NotifyChildAdded(node);
		return node;
	}

	/// <summary>
	/// Same flow as the scalar paste handler, but the pasted node must be a vector entity.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromPastVectorEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		DmsXtranVectorDataEntity entity = configurationNode as DmsXtranVectorDataEntity;
		if (entity == null)
		{
			throw new ArgumentException("", "");
		}
		base.Object.DataEntities.Add(entity);
		return CreateVectorEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// Same flow as the scalar new-item handler, using the vector entity tree node's factory.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromVectorEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
	{
		DmsXtranVectorDataEntity entity = DmsXtranVectorDataEntityTreeNode.CreateNewConfigurationNode(base.Object, sender.DefaultObjectName);
		base.Object.DataEntities.Add(entity);
		return CreateVectorEntityTreeNode(entity, factory);
	}

	protected DmsXtranVectorDataEntityTreeNode CreateVectorEntityTreeNode(DmsXtranVectorDataEntity entity, IConfiguratorTreeFactory factory)
	{
		// Vector entities use VectorDataEntityGraphNode as their graph node type.
		DmsXtranVectorDataEntityTreeNode node = new DmsXtranVectorDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<DmsXtranVectorDataEntity, VectorDataEntityGraphNode>(entity, e => new VectorDataEntityGraphNode(e)), factory);
		m_entityNodes.Add(node);
		node.Parent = this;
		NotifyChildAdded(node);
		return node;
	}

	/// <summary>
	/// Same flow as the scalar paste handler, but the pasted node must be a phasor entity.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromPastPhasorEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		DmsXtranPhasorDataEntity entity = configurationNode as DmsXtranPhasorDataEntity;
		if (entity == null)
		{
			throw new ArgumentException("", "");
		}
		base.Object.DataEntities.Add(entity);
		return CreatePhasorEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// Same flow as the scalar new-item handler, using the phasor entity tree node's factory.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromPhasorEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
	{
		DmsXtranPhasorDataEntity entity = DmsXtranPhasorDataEntityTreeNode.CreateNewConfigurationNode(base.Object, sender.DefaultObjectName);
		base.Object.DataEntities.Add(entity);
		return CreatePhasorEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// Phasor entities are wrapped in an XtranPhasorDataNode, then attached as in the other
	/// helpers.
	/// </summary>
	protected DmsXtranPhasorDataEntityTreeNode CreatePhasorEntityTreeNode(DmsXtranPhasorDataEntity entity, IConfiguratorTreeFactory factory)
	{
		DmsXtranPhasorDataEntityTreeNode node = new DmsXtranPhasorDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<DmsXtranPhasorDataEntity, XtranPhasorDataNode>(entity, e => new XtranPhasorDataNode(e)), factory);
		m_entityNodes.Add(node);
		node.Parent = this;
		NotifyChildAdded(node);
		return node;
	}

	/// <summary>
	/// Same flow as the scalar paste handler, but the pasted node must be a frequency-line entity.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromPastFrequencyLineEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		DmsXtranFrequencyLineDataEntity entity = configurationNode as DmsXtranFrequencyLineDataEntity;
		if (entity == null)
		{
			throw new ArgumentException("", "");
		}
		base.Object.DataEntities.Add(entity);
		return CreateFrequencyLineEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// Same flow as the scalar new-item handler, using the frequency-line entity tree node's
	/// factory.
	/// </summary>
	protected IConfiguratorTreeNode CreateNodeFromFrequencyLineEntity(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
	{
		DmsXtranFrequencyLineDataEntity entity = DmsXtranFrequencyLineDataEntityTreeNode.CreateNewConfigurationNode(base.Object, sender.DefaultObjectName);
		base.Object.DataEntities.Add(entity);
		return CreateFrequencyLineEntityTreeNode(entity, factory);
	}

	/// <summary>
	/// Frequency-line entities are wrapped in an XtranFrequencyLineDataNode, then attached as in
	/// the other helpers.
	/// </summary>
	protected DmsXtranFrequencyLineDataEntityTreeNode CreateFrequencyLineEntityTreeNode(DmsXtranFrequencyLineDataEntity entity, IConfiguratorTreeFactory factory)
	{
		DmsXtranFrequencyLineDataEntityTreeNode node = new DmsXtranFrequencyLineDataEntityTreeNode(ConfiguratorGraphFactory.GetNode<DmsXtranFrequencyLineDataEntity, XtranFrequencyLineDataNode>(entity, e => new XtranFrequencyLineDataNode(e)), factory);
		m_entityNodes.Add(node);
		node.Parent = this;
		NotifyChildAdded(node);
		return node;
	}
}
