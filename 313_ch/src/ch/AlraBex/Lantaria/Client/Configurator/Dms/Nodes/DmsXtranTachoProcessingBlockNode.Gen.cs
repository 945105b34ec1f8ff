using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
/// <summary>
/// Node for <see cref="DmsXtranTachoProcessingBlock"/> nodes.
/// </summary>
internal class DmsXtranTachoProcessingBlockTreeNode : HierarchicalTreeNode<DmsXtranTachoProcessingBlockGraphNode, DmsXtranTachoProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IExtractionTreeNodeParent, IDmsXtranProcessingBlockNode
{
/// <summary>
/// The tachometer extraction for the block.
/// </summary>
private readonly DmsXtranSpeedExtractionTreeNode _extractionNode;
/// <inheritdoc />
public override int SortIndex => 1;
/// <summary>
/// Initializes a new instance of the DmsXtranTachoProcessingBlockTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranTachoProcessingBlockTreeNode(DmsXtranTachoProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
// The speed extraction is optional; without it the block falls back to the base children.
if (graphNode.ConfigurationObject.Extraction != null)
{
this._extractionNode = new DmsXtranSpeedExtractionTreeNode(ConfiguratorGraphFactory.GetNode(graphNode.ConfigurationObject.Extraction, e => new XtranSpeedExtractionGraphNode(e)), factory)
{
// The parent is set here without a child-added notification.
Parent = this,
};
}
}
/// <inheritdoc cref="HierarchicalTreeNode.GetChildren{TChild}" />
protected override IEnumerable<TChild> GetChildren<TChild>()
{
// When the extraction exists it is the only child; base children are not combined with it.
if (this._extractionNode != null)
{
return new[] { (TChild)(object)this._extractionNode };
}
return base.GetChildren<TChild>();
}
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
return new[]
{
typeof(DmsXtranTachoProcessingBlockPane),
};
}
}
}
