using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
/// <summary>
/// Node for <see cref="DmsXtranTachoInputChannel"/> nodes.
/// </summary>
internal class DmsXtranTachoInputChannelTreeNode : HierarchicalTreeNode<XtranTachoInputChannelGraphNode, DmsXtranTachoInputChannel, DmsXtranInputChannelsTreeNode>, IChannelTreeNodeParent
{
/// <summary>
/// Gets a value indicating whether to use the old name binding.
/// </summary>
protected override bool UseOldNameBinding
{
// This channel always uses the old name binding, whatever the base class default.
get { return true; }
}
/// <inheritdoc />
public override int SortIndex => 1;
/// <summary>
/// Initializes a new instance of the DmsXtranTachoInputChannelTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranTachoInputChannelTreeNode(XtranTachoInputChannelGraphNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
}
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
// Only the tacho input channel pane is shown for this entry.
return new[]
{
typeof(DmsXtranTachoInputChannelPane),
};
}
}
}
