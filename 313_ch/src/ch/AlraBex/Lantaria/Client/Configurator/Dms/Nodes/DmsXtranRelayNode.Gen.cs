using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
/// <summary>
/// Node for a <see cref="DmsXtranRelay"/>.
/// </summary>
internal class DmsXtranRelayTreeNode : HierarchicalTreeNode<DmsXtranRelayGraphNode, DmsXtranRelay, DmsXtranOutputsTreeNode>
{
/// <inheritdoc />
public override int SortIndex => 1;
/// <summary>
/// Initializes a new instance of the DmsXtranRelayTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranRelayTreeNode(DmsXtranRelayGraphNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
}
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
// The relay entry offers only the relay pane; the array order is the order in which the editor
// lists the panes.
return new[]
{
typeof(DmsRelayPane),
};
}
}
}
