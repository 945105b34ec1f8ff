/*
 * Puts a speed extraction graph node into the hardware tree as a fixed node and builds new speed
 * extraction configurations. A new configuration is named by ConfigurationAutoNaming from the
 * existing extractions and a base name, then gets a static number data entity as its starting
 * content. The node has one parameter pane and a single action for adding scalar data entity
 * children, which uses the inherited create and paste callbacks.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.ConfigurationHardware.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.ConfigurationHardware.Xtran;

internal class DmsXtranSpeedExtractionConcreteNode : DmsXtranExtractionDefinitionNodeBase<XtranSpeedExtractionGraphNode, DmsXtranSpeedExtraction>
{
    public override bool IsFixedNode => true;

    /// <summary>
    /// Offset 1 is the smallest offset among the extraction nodes shown, so with an equal base
    /// index this node sorts before the time domain (3) and position (4) nodes.
    /// </summary>
    public override int SortIndex => base.SortIndex + 1;

    public DmsXtranSpeedExtractionConcreteNode(
        XtranSpeedExtractionGraphNode graphNode,
        IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    public static DmsXtranSpeedExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions,
        string defaultName)
    {
        var extraction = new DmsXtranSpeedExtraction();
        // If defaultName is null or empty, the type's own name becomes the base name. Otherwise
        // the caller's name is used unchanged.
        if (string.IsNullOrEmpty(defaultName))
        {
            defaultName = extraction.Type.Name;
        }

        // The name is set before the data entity is created, so the extraction passed to the
        // entity factory already carries its final name.
        extraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);
        // The cast to DmsXtranStaticDataEntity throws InvalidCastException if the factory returns
        // a different type.
        extraction.DataEntities.Add((DmsXtranStaticDataEntity)DmsXtranStaticDataNumberGraphNode.CreateNewConfigurationNode(extraction, null));
        return extraction;
    }

    protected override Type[] GetPaneTypes()
    {
        return new[]
        {
            typeof(DmsXtranSpeedExtractionPane),
        };
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // String-table entry 39206 must hold text in GUID format, or the Guid constructor throws
        // FormatException while the actions are built.
        return new[]
        {
            new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity,
                new Guid(StringTable.Get(39206)),
                CreateNodeFromNewScalarEntity,
                CreateNodeFromPastScalarEntity),
        };
    }
}
