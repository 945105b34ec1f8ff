/*
 * Puts a position extraction graph node into the hardware tree as a fixed node and builds new
 * position extraction configurations. CreateNewConfigurationNode picks a base name, lets
 * ConfigurationAutoNaming derive the final name from the existing extractions, and adds a static
 * number data entity to the new extraction. The node has one parameter pane and one action, which
 * adds a scalar data entity child through the inherited create and paste callbacks.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.ConfigurationHardware.Xtran;

internal class DmsXtranPositionExtractionConcreteNode : DmsXtranExtractionDefinitionNodeBase<XtranPositionExtractionGraphNode, DmsXtranPositionExtraction>
{
    public override bool IsFixedNode => true;

    /// <summary>
    /// Offset 4 from the base value puts this node after the speed node (offset 1) and the time
    /// domain node (offset 3) when all three share the same base index.
    /// </summary>
    public override int SortIndex => base.SortIndex + 4;

    public DmsXtranPositionExtractionConcreteNode(
        XtranPositionExtractionGraphNode graphNode,
        IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    public static DmsXtranPositionExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions,
        string defaultName)
    {
        var extraction = new DmsXtranPositionExtraction();
        // A null or empty defaultName falls back to the extraction type's own name. For example,
        // null becomes extraction.Type.Name before auto-naming.
        if (string.IsNullOrEmpty(defaultName))
        {
            defaultName = extraction.Type.Name;
        }

        extraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);
        // The new extraction is passed with null to the static number factory. Its result is cast
        // to DmsXtranStaticDataEntity, which throws InvalidCastException if the object has another
        // type.
        extraction.DataEntities.Add((DmsXtranStaticDataEntity)DmsXtranStaticDataNumberGraphNode.CreateNewConfigurationNode(extraction, null));
        return extraction;
    }

    protected override Type[] GetPaneTypes()
    {
        return new[]
        {
            typeof(DmsXtranPositionExtractionPane),
        };
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // The action's GUID is parsed from string-table entry 40856, and the Guid constructor
        // throws FormatException if that text is not in GUID format.
        return new[]
        {
            new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity,
                new Guid(StringTable.Get(40856)),
                CreateNodeFromNewScalarEntity,
                CreateNodeFromPastScalarEntity),
        };
    }
}
