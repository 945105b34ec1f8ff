/*
 * Puts a time domain extraction graph node into the hardware tree and builds new time domain
 * extraction configurations. Unlike the speed and position nodes, it does not override
 * IsFixedNode, so it keeps the base class value. Its factory falls back to the type name, derives
 * a name through ConfigurationAutoNaming from the existing extractions, and adds a static number
 * data entity. One parameter pane and one action for adding scalar data entity children complete
 * the node.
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

internal class DmsXtranTimeDomainExtractionConcreteNode : DmsXtranExtractionDefinitionNodeBase<XtranTimeDomainExtractionGraphNode, DmsXtranTimeDomainExtraction>
{
    /// <summary>
    /// Offset 3 sorts this node between the speed node (offset 1) and the position node (offset 4)
    /// when the base index is equal.
    /// </summary>
    public override int SortIndex => base.SortIndex + 3;

    public DmsXtranTimeDomainExtractionConcreteNode(
        XtranTimeDomainExtractionGraphNode graphNode,
        IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    public static DmsXtranTimeDomainExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions,
        string defaultName)
    {
        var extraction = new DmsXtranTimeDomainExtraction();
        // Only a null or empty defaultName is replaced, by the extraction type's name. A
        // whitespace-only name passes through to auto-naming.
        if (string.IsNullOrEmpty(defaultName))
        {
            defaultName = extraction.Type.Name;
        }

        extraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(extractions, defaultName);
        // The cast throws InvalidCastException unless the factory's result is a
        // DmsXtranStaticDataEntity.
        extraction.DataEntities.Add((DmsXtranStaticDataEntity)DmsXtranStaticDataNumberGraphNode.CreateNewConfigurationNode(extraction, null));
        return extraction;
    }

    protected override Type[] GetPaneTypes()
    {
        return new[]
        {
            typeof(DmsXtranTimeDomainExtractionPane),
        };
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // The action's GUID comes from string-table entry 39320. Text that is not in GUID format
        // makes the Guid constructor throw FormatException.
        return new[]
        {
            new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity,
                new Guid(StringTable.Get(39320)),
                CreateNodeFromNewScalarEntity,
                CreateNodeFromPastScalarEntity),
        };
    }
}
