/*
 * Shows an aggregated scalar data entity as a hardware view tree node; it matches the
 * frequency-line node except for the entity type that the base class and the pane use.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm;

internal class CmAggregatedScalarDataEntityTreeNode(CmAggregatedScalarDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory) : HierarchicalTreeNode<CmAggregatedScalarDataEntityGraphNode, CmAggregatedScalarDataEntity, HierarchicalTreeNode>(graphNode, ConfigurationView.Hardware, factory)
{
    public override bool IsFixedNode => true;

    public override int SortIndex => 0;

    protected override Type[] GetPaneTypes()
    {
        // Only one pane type is returned, so the node offers exactly one pane.
        return [typeof(CmAggregatedValuePane<CmAggregatedScalarDataEntity>)];
    }
}
