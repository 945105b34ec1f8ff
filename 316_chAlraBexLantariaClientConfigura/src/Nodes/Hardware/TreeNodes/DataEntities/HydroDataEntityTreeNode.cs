/*
 * Hardware-view tree node that wraps the graph node of a hydro data entity. It takes its sort
 * position from the entity's SortIndex, turns off copy, delete and paste, and offers a single
 * HydroDataEntityPane for editing.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes.DataEntities;

public class HydroDataEntityTreeNode : HierarchicalTreeNode<HydroDataEntityGraphNode, HydroDataEntity, HierarchicalTreeNode>
{
	public override int SortIndex => Object.SortIndex;

	public HydroDataEntityTreeNode(HydroDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
	}

	/// <summary>
	/// All three capability flags return false, so the tree offers no copy, delete or paste command
	/// on this node and it cannot be removed from its parent through the tree.
	/// </summary>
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

	protected override Type[] GetPaneTypes()
	{
		return new Type[1]
		{
			typeof(HydroDataEntityPane)
		};
	}
}
