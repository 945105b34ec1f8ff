/*
 * Hardware-view tree node for a rotor shape data entity. It sorts by the entity's SortIndex and
 * refuses copy, delete and paste. It edits through HydroShapeDataEntityPane, the same pane the
 * flux shape node returns.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes.DataEntities;

public class HydroRotorShapeDataEntityTreeNode : HierarchicalTreeNode<HydroRotorShapeDataEntityGraphNode, HydroRotorShapeDataEntity, HierarchicalTreeNode>
{
	public override int SortIndex => base.Object.SortIndex;

	public HydroRotorShapeDataEntityTreeNode(HydroRotorShapeDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
	}

	public override bool CanCopy
	{
		get
		{
			return false;
		}
	}

	public override bool CanDelete
	{
		get
		{
			return false;
		}
	}

	public override bool CanPaste
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// HydroShapeDataEntityPane is shared with HydroFluxShapeDataEntityTreeNode, so this pane must
	/// handle both rotor and flux shape entities.
	/// </summary>
	protected override Type[] GetPaneTypes()
	{
		return new Type[1]
		{
			typeof(HydroShapeDataEntityPane)
		};
	}
}
