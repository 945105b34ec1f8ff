using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
/// <summary>
/// Node for <see cref="DmsXtranShaftRelativeProcessingBlock"/> nodes.
/// </summary>
internal class DmsXtranShaftRelativeProcessingBlockTreeNode : HierarchicalTreeNode<ShaftRelativeProcessingBlockGraphNode, DmsXtranShaftRelativeProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IExtractionTreeNodeParent, IDmsXtranProcessingBlockNode
{
/// <summary>
/// A list which contains all extractions from the MainPath.
/// </summary>
private readonly List<DmsXtranTimeDomainExtractionTreeNode> m_mainPathExtractionNodes;
/// <summary>
/// A list which contains all extractions from the SecondaryPath.
/// </summary>
private readonly List<DmsXtranFrequencyDomainExtractionTreeNode> m_secondaryPathExtractionNodes;
/// <summary>
/// The position extraction for the block.
/// </summary>
private readonly XtranPositionExtractionTreeNode m_extractionTreeNode;
/// <inheritdoc />
public override int SortIndex => 3;
/// <summary>
/// Initializes a new instance of the DmsXtranShaftRelativeProcessingBlockTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranShaftRelativeProcessingBlockTreeNode(ShaftRelativeProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
// Capacities come from the current extraction counts so the lists match the configuration before
// any node is added.
this.m_mainPathExtractionNodes = new List<DmsXtranTimeDomainExtractionTreeNode>(graphNode.ConfigurationObject.MainPath.Extractions.Count);
this.m_secondaryPathExtractionNodes = new List<DmsXtranFrequencyDomainExtractionTreeNode>(graphNode.ConfigurationObject.SecondaryPath.Extractions.Count);
// Main path nodes are built before secondary ones, so each list keeps the order of its
// configuration collection.
foreach (DmsXtranTimeDomainExtraction extraction in graphNode.ConfigurationObject.MainPath.Extractions)
{
// The create helper also adds the node to the list, sets its parent and raises the child-added
// notification, so nothing else is needed here.
this.CreateMainPathExtractionTreeNode(extraction, factory);
}
foreach (DmsXtranFrequencyDomainExtraction extraction in graphNode.ConfigurationObject.SecondaryPath.Extractions)
{
this.CreateSecondaryPathExtractionTreeNode(extraction, factory);
}
// The position extraction is optional; when it is null no node exists and the field stays null for
// the lifetime of this entry.
if (graphNode.ConfigurationObject.PositionExtraction != null)
{
// The graph factory hands back the graph node for this configuration object, building one through
// the lambda when it has to.
this.m_extractionTreeNode = new XtranPositionExtractionTreeNode(ConfiguratorGraphFactory.GetNode(graphNode.ConfigurationObject.PositionExtraction, e => new XtranPositionExtractionGraphNode(e)), factory)
{
// The parent is set directly and no child-added notification is raised, unlike the path
// extractions.
Parent = this,
};
}
}
/// <summary>
/// Searches for node to remove. Nodes of other types are ignored.
/// </summary>
/// <param name="node">The ConfiguratorNode to search for and remove.</param>
/// <inheritdoc cref="HierarchicalTreeNode.RemoveChildNode" />
public override void RemoveChildNode(IHierarchicalTreeNode node)
{
// Only the two path extraction types are handled; the position extraction and any other node type
// pass through without change.
if (node is DmsXtranTimeDomainExtractionTreeNode mainPathExtractionNode)
{
// Only the tree list is changed here; the extraction remains in the configuration collection
// unless the caller removes it.
this.m_mainPathExtractionNodes.Remove(mainPathExtractionNode);
// The parent is cleared before the notification so listeners see the node already detached.
mainPathExtractionNode.Parent = null;
this.NotifyChildRemoved((DmsXtranTimeDomainExtractionTreeNode)node);
}
else if (node is DmsXtranFrequencyDomainExtractionTreeNode secondaryPathExtractionNode)
{
this.m_secondaryPathExtractionNodes.Remove(secondaryPathExtractionNode);
secondaryPathExtractionNode.Parent = null;
this.NotifyChildRemoved((DmsXtranFrequencyDomainExtractionTreeNode)node);
}
}
/// <inheritdoc cref="HierarchicalTreeNode.GetChildren{TChild}" />
protected override IEnumerable<TChild> GetChildren<TChild>()
{
// Children come out as main path extractions, then the position extraction, then secondary path
// extractions.
IEnumerable<TChild> children = this.m_mainPathExtractionNodes.Cast<TChild>();
if (this.m_extractionTreeNode != null)
{
// Union drops duplicates by equality, so a node that appears twice is returned only once.
children = children.Union(new[] { (TChild)(object)this.m_extractionTreeNode });
}
return children.Union(this.m_secondaryPathExtractionNodes.Cast<TChild>());
}
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
return new[]
{
typeof(DmsXtranShaftRelativeProcessingBlockPane),
};
}
/// <inheritdoc cref="ConfiguratorTreeNode.BuildActions" />
protected override IConfiguratorTreeNodeAction[] BuildActions()
{
// Each action pairs a type with a create callback and a paste callback; the label is given as a
// lambda so the resource is read each time it is used.
return new IConfiguratorTreeNodeAction[]
{
new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction, DmsXtranShaftRelativeProcessingBlockTreeNodeActions.CreateDmsXtranTimeDomainExtractionActionViewBagGuid, CreateMainPathNodeFromNewExtraction, CreateMainPathNodeFromPastExtraction, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewMainPathTimeDomainExtraction),
new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranFrequencyDomainExtraction, DmsXtranShaftRelativeProcessingBlockTreeNodeActions.CreateDmsXtranFrequencyDomainExtractionActionViewBagGuid, CreateSecondaryPathNodeFromNewExtraction, CreateSecondaryPathNodeFromPastExtraction, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathFrequencyDomainExtraction),
};
}
#region MainPath Extractions
/// <summary>
/// Pastes a <see cref="DmsXtranTimeDomainExtraction"/> <see cref="IConfigurationNode"/> node.
/// </summary>
/// <param name="sender">The sender action.</param>
/// <param name="parentnode">The parent node.</param>
/// <param name="configurationNode">The configuration node.</param>
/// <param name="factory">The tree node factory.</param>
/// <returns>The pasted node, a <see cref="DmsXtranTimeDomainExtractionTreeNode"/> node.</returns>
protected IConfiguratorTreeNode CreateMainPathNodeFromPastExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
{
// A pasted object must be a time domain extraction; anything else, null included, throws before
// the configuration is touched.
DmsXtranTimeDomainExtraction mainPathExtraction = configurationNode as DmsXtranTimeDomainExtraction;
if (mainPathExtraction == null)
{
throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MustBeDmsXtranTimeDomainExtractionNode, "configurationNode");
}
// The extraction is added to the configuration before the tree node is made, so the node sees its
// object already in the main path.
this.Object.MainPath.Extractions.Add(mainPathExtraction);
return this.CreateMainPathExtractionTreeNode(mainPathExtraction, factory);
}
/// <summary>
/// Creates a new <see cref="DmsXtranTimeDomainExtraction"/> <see cref="IConfigurationNode"/> node under this node.
/// </summary>
/// <param name="sender">The sender action.</param>
/// <param name="guiowner">The GUI owner.</param>
/// <param name="parentnode">The parent node.</param>
/// <param name="factory">The tree node factory.</param>
/// <returns>The created node, a <see cref="DmsXtranTimeDomainExtractionTreeNode"/> node.</returns>
private IConfiguratorTreeNode CreateMainPathNodeFromNewExtraction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
{
// The name is chosen against the existing main path extractions, so it is unique among them but
// not among secondary path extractions.
DmsXtranTimeDomainExtraction mainPathExtraction = DmsXtranTimeDomainExtractionTreeNode.CreateNewConfigurationNode(this.Object.MainPath.Extractions, new IdProvider(), sender.DefaultObjectName);
this.Object.MainPath.Extractions.Add(mainPathExtraction);
return this.CreateMainPathExtractionTreeNode(mainPathExtraction, factory);
}
/// <summary>
/// Creates a <see cref="DmsXtranTimeDomainExtractionTreeNode"/>.
/// </summary>
/// <param name="extraction">The configuration node.</param>
/// <param name="factory">The factory for the node.</param>
/// <returns>The created <see cref="DmsXtranTimeDomainExtractionTreeNode"/> node.</returns>
private DmsXtranTimeDomainExtractionTreeNode CreateMainPathExtractionTreeNode(DmsXtranTimeDomainExtraction extraction, IConfiguratorTreeFactory factory)
{
// The node is added to the list before its parent is set and the child-added notification is
// raised, so listeners already find it among the children.
DmsXtranTimeDomainExtractionTreeNode node = new DmsXtranTimeDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, e => new XtranTimeDomainExtractionGraphNode(e)), factory);
this.m_mainPathExtractionNodes.Add(node);
node.Parent = this;
this.NotifyChildAdded(node);
return node;
}
#endregion
#region SecondaryPath Extractions
/// <summary>
/// Pastes a <see cref="DmsXtranFrequencyDomainExtraction"/> <see cref="IConfigurationNode"/> node.
/// </summary>
/// <param name="sender">The sender action.</param>
/// <param name="parentnode">The parent node.</param>
/// <param name="configurationNode">The configuration node.</param>
/// <param name="factory">The tree node factory.</param>
/// <returns>The pasted node, a <see cref="DmsXtranFrequencyDomainExtractionTreeNode"/> node.</returns>
protected IConfiguratorTreeNode CreateSecondaryPathNodeFromPastExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
{
// A pasted object must be a frequency domain extraction; anything else, null included, throws
// before the configuration is changed.
DmsXtranFrequencyDomainExtraction secondaryPathExtraction = configurationNode as DmsXtranFrequencyDomainExtraction;
if (secondaryPathExtraction == null)
{
throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MustBeDmsXtranFrequencyDomainExtractionNode, "configurationNode");
}
// Same order as the main path: configuration first, then the tree node.
this.Object.SecondaryPath.Extractions.Add(secondaryPathExtraction);
return this.CreateSecondaryPathExtractionTreeNode(secondaryPathExtraction, factory);
}
/// <summary>
/// Creates a new <see cref="DmsXtranFrequencyDomainExtraction"/> <see cref="IConfigurationNode"/> node under this node.
/// </summary>
/// <param name="sender">The sender action.</param>
/// <param name="guiowner">The GUI owner.</param>
/// <param name="parentnode">The parent node.</param>
/// <param name="factory">The tree node factory.</param>
/// <returns>The created node, a <see cref="DmsXtranFrequencyDomainExtractionTreeNode"/> node.</returns>
private IConfiguratorTreeNode CreateSecondaryPathNodeFromNewExtraction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
{
// The name is made unique only among the secondary path extractions.
DmsXtranFrequencyDomainExtraction secondaryPathExtraction = DmsXtranFrequencyDomainExtractionTreeNode.CreateNewConfigurationNode(this.Object.SecondaryPath.Extractions, sender.DefaultObjectName);
this.Object.SecondaryPath.Extractions.Add(secondaryPathExtraction);
return this.CreateSecondaryPathExtractionTreeNode(secondaryPathExtraction, factory);
}
/// <summary>
/// Creates a <see cref="DmsXtranFrequencyDomainExtractionTreeNode"/>.
/// </summary>
/// <param name="extraction">The configuration node.</param>
/// <param name="factory">The factory for the node.</param>
/// <returns>The created <see cref="DmsXtranFrequencyDomainExtractionTreeNode"/> node.</returns>
private DmsXtranFrequencyDomainExtractionTreeNode CreateSecondaryPathExtractionTreeNode(DmsXtranFrequencyDomainExtraction extraction, IConfiguratorTreeFactory factory)
{
// List add, parent and notification follow the same order as for main path extractions.
DmsXtranFrequencyDomainExtractionTreeNode node = new DmsXtranFrequencyDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, e => new FrequencyDomainExtractionGraphNode(e)), factory);
this.m_secondaryPathExtractionNodes.Add(node);
node.Parent = this;
this.NotifyChildAdded(node);
return node;
}
#endregion
}
}
