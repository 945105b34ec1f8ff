/*
 * Tree node for a pole gap group, whose parent type is the general HierarchicalTreeNode, so both
 * the flux probe and layer nodes can host it. It cannot be copied, deleted or pasted, sorts by the
 * model's SortIndex, and opens a single HydroPoleDataEntityGroupPane.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;

/// <summary>
///     Represents a branch of the configuration tree that corresponds to a HydroPoleGapGroup
/// </summary>
public class HydroPoleGapGroupTreeNode : HierarchicalTreeNode<HydroPoleGapGroupGraphNode, HydroPoleGapGroup, HierarchicalTreeNode>
{
    public override bool CanCopy => false;

    /// <summary>
    /// The layer's RemoveChildNode also ignores this node type, so the group stays as long as its
    /// owner exists.
    /// </summary>
    public override bool CanDelete => false;

    public override bool CanPaste => false;

    public override int SortIndex => Object.SortIndex;

    public HydroPoleGapGroupTreeNode(HydroPoleGapGroupGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
    {

    }

    protected override Type[] GetPaneTypes()
    {
        return [typeof(HydroPoleDataEntityGroupPane)];
    }
}
