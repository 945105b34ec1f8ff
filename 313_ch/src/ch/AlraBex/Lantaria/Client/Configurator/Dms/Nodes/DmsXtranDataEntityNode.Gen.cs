using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
/// <summary>
/// Node for <see cref="DmsXtranScalarDataEntity"/> nodes.
/// </summary>
internal class DmsXtranScalarDataEntityTreeNode : HierarchicalTreeNode<XtranScalarDataNode, DmsXtranScalarDataEntity, HierarchicalTreeNode>, IDataEntityTreeNodeParent
{
/// <summary>
/// Initializes a new instance of the DmsXtranScalarDataEntityTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranScalarDataEntityTreeNode(XtranScalarDataNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
// An entity loaded without a fixed limits alarm gets one right away, so panes can rely on it being
// present; this changes the configuration object while the node is built.
if (graphNode.ConfigurationObject.FixedLimitsAlarm == null)
{
// The id comes from the root id provider, so the object must already sit in a tree with a root.
graphNode.ConfigurationObject.FixedLimitsAlarm = new DmsXtranFixedLimitsAlarm(this.Object.Root.IdProvider);
}
}
/// <summary>
/// Creates a default node for the given <see cref="DmsXtranExtraction"/>.
/// </summary>
/// <param name="extraction">The <see cref="DmsXtranExtraction"/> to which a default node is created.</param>
/// <param name="idProvider">A provider for object IDs.</param>
/// <param name="defaultName">The default name.</param>
/// <returns>The created default <see cref="DmsXtranScalarDataEntity"/> node.</returns>
public static DmsXtranScalarDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, IIdProvider idProvider, string defaultName)
{
DmsXtranScalarDataEntity node = new DmsXtranScalarDataEntity(idProvider);
// When no name is given the type name is used, and a number may follow to make it unique.
if (string.IsNullOrEmpty(defaultName))
{
defaultName = node.Type.Name;
}
// Uniqueness is checked only against the entities of this extraction; the new entity is not added
// to them here.
node.Name = ConfigurationAutoNaming.GetCreatedObjectName(extraction.DataEntities, defaultName);
return node;
}
#region GeneratedOverridedMethods
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
return new[]
{
typeof(DmsXtranScalarDataEntityPane),
};
}
#endregion
}
}
