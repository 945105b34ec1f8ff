/*
 * Builds the hardware-view tree node for a flux probe, with one child node per data entity of the
 * model and one pole gap group child. The constructor creates the children in model order through
 * the shared ConfiguratorTreeFactory instance and raises a child-added notification for each.
 * GetChildren lists the data entity nodes first and the pole gap group node last. Copy and paste
 * are turned off for this node.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;

internal class HydroFluxProbeTreeNode : HierarchicalTreeNode<HydroFluxProbeGraphNode, OldHydroFluxProbe, HydroProcessingBlockTreeNode>
{
    /// <summary>
    /// Data entity child nodes in the order of the model's HydroDataEntities; the capacity is
    /// preset to that count.
    /// </summary>
    private readonly List<IHierarchicalTreeNode> _dataEntities;
    /// <summary>
    /// The single pole gap group child; it is set only in the constructor.
    /// </summary>
    private HydroPoleGapGroupTreeNode _poleGapGroupNode;

    public override bool CanCopy => false;

    public override bool CanPaste => false;

    /// <summary>
    /// Ordering follows the sort index stored on the configuration object, not the tree position.
    /// </summary>
    public override int SortIndex => GraphNode.ConfigurationObject.SortIndex;

    public HydroFluxProbeTreeNode(HydroFluxProbeGraphNode hydroFluxProbeGraphNode, IConfiguratorTreeFactory factory)
        : base(hydroFluxProbeGraphNode, ConfigurationView.Hardware, factory)
    {
        _dataEntities = new List<IHierarchicalTreeNode>(GraphNode.ConfigurationObject.HydroDataEntities.Count);

        // Create the HydroDataEntityTreeNode based on the model
        foreach (var hydroDataEntity in GraphNode.ConfigurationObject.HydroDataEntities)
        {
            CreateDataEntityTreeNode(hydroDataEntity);
        }
        CreatePoleGapGroupTreeNode(GraphNode.ConfigurationObject.PoleGapGroup);
    }

    /// <summary>
    /// Data entity nodes of type T come first, then the group node if it is a T; with T =
    /// IHierarchicalTreeNode this returns every entity node and then the group. A null group node
    /// fails the type pattern and is left out.
    /// </summary>
    protected override IEnumerable<T> GetChildren<T>()
    {
        var list = _dataEntities.OfType<T>().ToList();
        if (_poleGapGroupNode is T t)
        {
            list.Add(t);
        }
        return list;
    }

    protected override Type[] GetPaneTypes()
    {
        return
        [
            typeof(HydroFluxProbePane)
        ];
    }

    private void CreateDataEntityTreeNode(HydroDataEntity hydroDataEntity)
    {
        // The node is added to the list before NotifyChildAdded, so GetChildren already includes
        // it when the notification is raised.
        var node = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode(hydroDataEntity, ConfigurationView.Hardware, useDefault: true) as HierarchicalTreeNode;
        _dataEntities.Add(node);
        NotifyChildAdded(node);
    }

    private void CreatePoleGapGroupTreeNode(HydroPoleGapGroup poleGapGroup)
    {
        // If the factory returns some other node type, the as-cast leaves the field null, and
        // GetChildren then leaves the group out.
        _poleGapGroupNode = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode(poleGapGroup, ConfigurationView.Hardware, useDefault: true) as HydroPoleGapGroupTreeNode;

        NotifyChildAdded(_poleGapGroupNode);
    }
}
