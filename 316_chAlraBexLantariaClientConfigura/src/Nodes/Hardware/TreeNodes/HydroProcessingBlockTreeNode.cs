/*
 * Hardware-tree node for a hydro processing block that owns layer child nodes and at most one flux
 * probe child node. The constructor builds a node for each active OldHydroLayer, and a flux probe
 * node if the block already has one. Two tree actions let the user create or paste layers and a
 * flux probe; each handler first updates the block's configuration object and then builds the
 * matching tree node. Adding or removing the flux probe tells every layer node to add or remove
 * its flux layer data entities. Because of this, the layer list and the flux probe field have to
 * stay in step with the children reported by GetChildren.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;

/// <summary>
///     Represents an hydro processing block in the System configurator tree.
/// </summary>
internal class HydroProcessingBlockTreeNode :
	XmlChildHierarchicalTreeNode<HydroProcessingBlockGraphNode, OldHydroProcessingBlock>
{
	#region Fields

	/// <summary>
	/// Layer child nodes, in creation order. RemoveChildNode and both flux probe paths iterate over
	/// this list.
	/// </summary>
	private readonly List<HydroLayerTreeNode> _layerNodes;
	/// <summary>
	/// The single flux probe child node, or null when the block has none. CanCreateFluxProbe relies
	/// on this null check.
	/// </summary>
	private HydroFluxProbeTreeNode _fluxProbeNode;

	#endregion

	#region Public properties

	/// <summary>
	/// Returning false keeps processing blocks out of the gallery.
	/// </summary>
	public override bool IsVisibleInGallery => false;

	#endregion

	#region Constructors

	public HydroProcessingBlockTreeNode(HydroProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
		// Count() is taken over all active elements, while the loop keeps only OldHydroLayer ones.
		// The capacity can therefore be larger than the number of layer nodes actually built.
		_layerNodes = new List<HydroLayerTreeNode>(graphNode.ConfigurationObject.Layers.ActiveElements.Count());
		foreach (OldHydroLayer hydroLayer in graphNode.ConfigurationObject.Layers.ActiveElements.OfType<OldHydroLayer>())
		{
			CreateLayerTreeNode(hydroLayer, factory);
		}
		if (graphNode.ConfigurationObject.OldFluxProbe != null)
		{
			// Here includeLayerEntities is false, so the existing layer nodes are not asked to add
			// flux layer data entities. Only the new and paste handlers pass true.
			CreateFluxProbeTreeNode(graphNode.ConfigurationObject.OldFluxProbe, factory, includeLayerEntities: false);
		}
	}

	#endregion

	#region Public methods

	/// <summary>
	/// This handles both child kinds independently. A layer is detached and reported as removed.
	/// For a flux probe, the field is cleared, which re-enables CanCreateFluxProbe, and every
	/// remaining layer drops its flux layer data entities. That undoes what CreateFluxProbeTreeNode
	/// does when includeLayerEntities is true.
	/// </summary>
	public override void RemoveChildNode(IHierarchicalTreeNode node)
	{
		if (node is HydroLayerTreeNode item)
		{
			_layerNodes.Remove(item);
			item.Parent = null;
			NotifyChildRemoved(item);
		}
		if (node is HydroFluxProbeTreeNode fluxProbeTreeNode)
		{
			// The stored _fluxProbeNode is detached, not the argument, on the assumption that both
			// refer to the block's one flux probe node.
			_fluxProbeNode.Parent = null;
			_fluxProbeNode = null;
			NotifyChildRemoved(fluxProbeTreeNode);
			foreach (HydroLayerTreeNode layerNode in _layerNodes)
			{
				layerNode.RemoveHydroFluxLayerDataEntities();
			}
		}
	}

	#endregion

	#region Protected methods

	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		// Each NewChildTreeNodeAction takes a node type, a fixed Guid, a handler for creating a
		// new child and one for pasting. The flux probe action also receives CanCreateFluxProbe,
		// which limits the block to one flux probe.
		return new IConfiguratorTreeNodeAction[2]
		{
			new NewChildTreeNodeAction(HydroConfigurationNodeTypeProvider.Layer, new Guid("{a157450f-c243-4e9a-8c34-acae8d0bf43e}"), CreateNodeFromNewLayer, CreateNodeFromPastLayer),
			new NewChildTreeNodeAction(HydroConfigurationNodeTypeProvider.FluxProbe, new Guid("{d97bda28-5b37-4a55-bd83-3f93525cd8d5}"), CreateNodeFromNewFluxProbe, CreateNodeFromPastProbe, null, CanCreateFluxProbe)
		};
	}

	#endregion

	private bool CanCreateFluxProbe()
	{
		// True only while no flux probe node exists. After one is created or pasted, the action
		// becomes unavailable until RemoveChildNode clears the field.
		return _fluxProbeNode == null;
	}

	protected override IEnumerable<T> GetChildren<T>()
	{
		// Copies the layer nodes and appends the flux probe node, so the probe always comes last.
		// When the probe is null, OfType<T> drops it, leaving just the layers.
		return (from item in new List<HierarchicalTreeNode>(_layerNodes)
		{
			_fluxProbeNode
		}
			select item).OfType<T>();
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1]
		{
			typeof(HydroProcessingBlockPane)
		};
	}

	#region Private methods

	private IConfiguratorTreeNode CreateLayerTreeNode(OldHydroLayer hydroLayer, IConfiguratorTreeFactory factory)
	{
		// The graph node comes from ConfiguratorGraphFactory.GetNode, with a lambda that can build
		// a HydroLayerGraphNode from the layer.
		HydroLayerTreeNode item = new HydroLayerTreeNode(ConfiguratorGraphFactory.GetNode(hydroLayer, (OldHydroLayer e) => new HydroLayerGraphNode(e)), factory);
		_layerNodes.Add(item);
		// Parent is set before NotifyChildAdded, so listeners already see the node attached to
		// this block.
		item.Parent = this;
		NotifyChildAdded(item);
		return item;
	}

	private IConfiguratorTreeNode CreateFluxProbeTreeNode(OldHydroFluxProbe fluxProbe, IConfiguratorTreeFactory factory, bool includeLayerEntities)
	{
		HydroFluxProbeTreeNode fluxProbeTreeNode = new HydroFluxProbeTreeNode(ConfiguratorGraphFactory.GetNode(fluxProbe, (OldHydroFluxProbe e) => new HydroFluxProbeGraphNode(e)), factory);
		_fluxProbeNode = fluxProbeTreeNode;
		_fluxProbeNode.Parent = this;
		// When a flux probe is added after construction, each existing layer gets flux layer data
		// entities before the child-added notification fires.
		if (includeLayerEntities)
		{
			foreach (HydroLayerTreeNode layerNode in _layerNodes)
			{
				layerNode.AddHydroFluxLayerDataEntities();
			}
		}
		NotifyChildAdded(fluxProbeTreeNode);
		return fluxProbeTreeNode;
	}

	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method acts as action handler and signature must not be changed.")]
	private IConfiguratorTreeNode CreateNodeFromPastLayer(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		// Paste accepts only an OldHydroLayer and throws an ArgumentException naming
		// configurationNode for anything else.
		if (!(configurationNode is OldHydroLayer hydroLayer))
		{
			throw new ArgumentException("Pasted element must be a hydro layer.", "configurationNode");
		}
		// The layer is added to the block's Layers first, then a tree node is built for it, so the
		// model and the tree both contain it.
		base.Object.Layers.Add(hydroLayer);
		return CreateLayerTreeNode(hydroLayer, factory);
	}

	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method acts as action handler and signature must not be changed.")]
	private IConfiguratorTreeNode CreateNodeFromNewLayer(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
	{
		// A new layer is created with the block's PoleCount. It is added to Layers before it gets
		// a name from sender.GetCreatedObjectName(this).
		OldHydroLayer hydroLayer = new(base.Object.PoleCount);
		base.Object.Layers.Add(hydroLayer);
		hydroLayer.Name = sender.GetCreatedObjectName(this);
		return CreateLayerTreeNode(hydroLayer, factory);
	}

	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method acts as action handler and signature must not be changed.")]
	private IConfiguratorTreeNode CreateNodeFromPastProbe(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		if (!(configurationNode is OldHydroFluxProbe fluxProbe))
		{
			throw new ArgumentException("Pasted element must be a hydro flux probe.", "configurationNode");
		}
		// A pasted flux probe is assigned as the block's OldFluxProbe. Its node is built with
		// includeLayerEntities true, so the layers gain their flux entities.
		base.Object.OldFluxProbe = fluxProbe;
		return CreateFluxProbeTreeNode(fluxProbe, factory, includeLayerEntities: true);
	}

	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Method acts as action handler and signature must not be changed.")]
	private IConfiguratorTreeNode CreateNodeFromNewFluxProbe(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
	{
		// A new flux probe is created with the block's PoleCount, attached to the block, and named
		// by the action. After that, its node is built and the layers receive their flux entities.
		OldHydroFluxProbe oldHydroFluxProbe = new OldHydroFluxProbe(base.Object.PoleCount);
		base.Object.OldFluxProbe = oldHydroFluxProbe;
		oldHydroFluxProbe.Name = sender.GetCreatedObjectName(this);
		return CreateFluxProbeTreeNode(oldHydroFluxProbe, factory, includeLayerEntities: true);
	}
	#endregion
}
