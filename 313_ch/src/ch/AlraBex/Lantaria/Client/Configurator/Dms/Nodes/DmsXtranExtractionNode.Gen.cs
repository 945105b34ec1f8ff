using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
/// <summary>
/// Node for a <see cref="DmsXtranSpeedExtraction"/> extraction.
/// </summary>
internal class DmsXtranSpeedExtractionTreeNode : DmsXtranExtractionTreeNode<XtranSpeedExtractionGraphNode, DmsXtranSpeedExtraction>
{
/// <inheritdoc />
public override bool IsFixedNode => true;
/// <inheritdoc />
public override int SortIndex => base.SortIndex + 1;
/// <summary>
/// Initializes a new instance of the DmsXtranSpeedExtractionTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranSpeedExtractionTreeNode(XtranSpeedExtractionGraphNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
}
/// <summary>
/// Creates a new configuration node based on the given <see cref="IConfigurationFactory"/>.
/// </summary>
/// <param name="extractions">The collection of extractions to which this extraction will be added.</param>
/// <param name="idprovider">The id provider.</param>
/// <param name="defaultName">The default name (for this object if not given).</param>
/// <returns>The instance of the new configuration node.</returns>
[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Generated code.")]
public static DmsXtranSpeedExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions, IIdProvider idprovider, string defaultName)
{
// The new object draws its id from the given provider before it is named.
DmsXtranSpeedExtraction node = new DmsXtranSpeedExtraction();
// A null or empty name falls back to the type name of the new object.
if (string.IsNullOrEmpty(defaultName))
{
defaultName = node.Type.Name;
}
// The name is made unique against the given extractions; the object is not added to them here.
node.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);
// Every new speed extraction starts with one scalar data entity, named against the entities of
// this new extraction.
node.DataEntities.Add(DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(node, null));
return node;
}
#region GeneratedOverridedMethods
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
return new[]
{
typeof(DmsXtranSpeedExtractionPane),
};
}
#endregion
/// <inheritdoc cref="ConfiguratorTreeNode.BuildActions" />
protected override IConfiguratorTreeNodeAction[] BuildActions()
{
return new IConfiguratorTreeNodeAction[]
{
new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity, DmsXtranSpeedExtractionTreeNodeActions.CreateDmsXtranScalarDataEntityActionViewBagGuid, CreateNodeFromNewScalarEntity, CreateNodeFromPastScalarEntity),
};
}
}
/// <summary>
/// Node for a <see cref="DmsXtranTimeDomainExtraction"/> extraction.
/// </summary>
internal class DmsXtranTimeDomainExtractionTreeNode : DmsXtranExtractionTreeNode<XtranTimeDomainExtractionGraphNode, DmsXtranTimeDomainExtraction>
{
/// <inheritdoc />
public override int SortIndex => base.SortIndex + 3;
/// <summary>
/// Initializes a new instance of the DmsXtranTimeDomainExtractionTreeNode class.
/// </summary>
/// <param name="graphNode">The node that specifies the tree.</param>
/// <param name="factory">The factory that creates the child nodes.</param>
public DmsXtranTimeDomainExtractionTreeNode(XtranTimeDomainExtractionGraphNode graphNode, IConfiguratorTreeFactory factory)
: base(graphNode, ConfigurationView.Hardware, factory)
{
}
/// <summary>
/// Creates a new configuration node based on the given <see cref="IConfigurationFactory"/>.
/// </summary>
/// <param name="extractions">The collection of extractions to which this extraction will be added.</param>
/// <param name="idprovider">The id provider.</param>
/// <param name="defaultName">The default name (for this object if not given).</param>
/// <returns>The instance of the new configuration node.</returns>
[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Generated code.")]
public static DmsXtranTimeDomainExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions, IIdProvider idprovider, string defaultName)
{
DmsXtranTimeDomainExtraction node = new DmsXtranTimeDomainExtraction();
if (string.IsNullOrEmpty(defaultName))
{
defaultName = node.Type.Name;
}
node.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);
// As with the speed extraction, each new time domain extraction starts with one scalar data
// entity.
node.DataEntities.Add(DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(node, null));
return node;
}
#region GeneratedOverridedMethods
/// <inheritdoc cref="ConfiguratorTreeNode.GetPaneTypes" />
protected override Type[] GetPaneTypes()
{
return new[]
{
typeof(DmsXtranTimeDomainExtractionPane),
};
}
#endregion
/// <inheritdoc cref="ConfiguratorTreeNode.BuildActions" />
protected override IConfiguratorTreeNodeAction[] BuildActions()
{
return new IConfiguratorTreeNodeAction[]
{
new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity, DmsXtranTimeDomainExtractionTreeNodeActions.CreateDmsXtranScalarDataEntityActionViewBagGuid, CreateNodeFromNewScalarEntity, CreateNodeFromPastScalarEntity),
};
}
}
}
