/*
 * Builds the hardware-tree node for a hydro probe together with its children. On construction it
 * builds one child node for each of the probe's data entities, then one for its pole gap group,
 * through the shared tree factory. The data entity nodes sit in a list and the pole gap group node
 * in its own field. GetChildren merges both, so the pole gap group always comes after the data
 * entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;

/// <summary>
/// Represents a node in the configurator tree that contains a hydro probe.
/// </summary>
internal class HydroProbeTreeNode : HierarchicalTreeNode<HydroProbeGraphNode, OldHydroProbe, HydroLayerTreeNode>
{
	#region Fields

	/// <summary>
	/// Child nodes for the probe's data entities, in the order of HydroDataEntities. An entry is
	/// null when the factory result is not a HierarchicalTreeNode.
	/// </summary>
	private readonly List<IHierarchicalTreeNode> m_dataEntities;
	private HydroPoleGapGroupTreeNode m_poleGapGroupNode;

	#endregion

	#region Public properties

	public override string Name
	{
		get
		{
			// If the graph node's configuration object is not an OldHydroProbe, the node shows an
			// empty name instead of throwing.
			if (GraphNode.ConfigurationObject is not OldHydroProbe probe)
			{
				return string.Empty;
			}
			return probe.ConfiguratorName;
		}
	}

	public override int SortIndex => Object.SortIndex;

	#endregion

	public HydroProbeTreeNode(HydroProbeGraphNode hydroProbeGraphNode, IConfiguratorTreeFactory factory)
		: base(hydroProbeGraphNode, ConfigurationView.Hardware, factory)
	{
		// The list capacity is set to the number of data entities, because exactly one Add follows
		// for each entity.
		m_dataEntities = new List<IHierarchicalTreeNode>(hydroProbeGraphNode.ConfigurationObject.HydroDataEntities.Count);
		foreach (HydroDataEntity hydroDataEntity in hydroProbeGraphNode.ConfigurationObject.HydroDataEntities)
		{
			CreateDataEntityTreeNode(hydroDataEntity);
		}
		// The pole gap group is built after the data entities. Its NotifyChildAdded therefore
		// fires last.
		CreatePoleGapGroupTreeNode(hydroProbeGraphNode.ConfigurationObject.PoleGapGroup);
	}

	#region Overrides

	protected override Type[] GetPaneTypes()
	{
		return new[]
		{
			typeof(HydroProbePane)
		};
	}

	protected override IEnumerable<T> GetChildren<T>()
	{
		// OfType<T> filters the data entity nodes by the requested type and also drops any null
		// entries.
		var list = m_dataEntities.OfType<T>().ToList();
		// The pole gap group node is appended only when it is non-null and matches T. For example,
		// GetChildren<HydroPoleGapGroupTreeNode>() returns just that one node.
		if (m_poleGapGroupNode is T item)
		{
			list.Add(item);
		}
		return list;
	}

	#endregion

	#region Private methods

	private void CreateDataEntityTreeNode(HydroDataEntity hydroDataEntity)
	{
		// Nodes come from ConfiguratorTreeFactory.Instance in the Hardware view, not from the
		// factory passed to the constructor. The `as` cast yields null for any other node type.
		HierarchicalTreeNode item = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode(hydroDataEntity, ConfigurationView.Hardware, true) as HierarchicalTreeNode;
		m_dataEntities.Add(item);
		NotifyChildAdded(item);
	}

	private void CreatePoleGapGroupTreeNode(HydroPoleGapGroup poleGapGroup)
	{
		m_poleGapGroupNode = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode(poleGapGroup, ConfigurationView.Hardware, true) as HydroPoleGapGroupTreeNode;
		NotifyChildAdded(m_poleGapGroupNode);
	}

	#endregion
}
