/*
 * Shows an aggregated frequency-line data entity as a node of the hardware view tree, built from
 * its graph node and the tree factory, with one parameter pane for editing the aggregated value.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm;

internal class CmAggregatedFrequencyLineDataEntityTreeNode(CmAggregatedFrequencyLineDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory) : HierarchicalTreeNode<CmAggregatedFrequencyLineDataEntityGraphNode, CmAggregatedFrequencyLineDataEntity, HierarchicalTreeNode>(graphNode, ConfigurationView.Hardware, factory)
{
    public override bool IsFixedNode => true;

    public override int SortIndex => 0;

    protected override Type[] GetPaneTypes()
    {
        // The pane is closed over the same entity type that the base class is given.
        return [typeof(CmAggregatedValuePane<CmAggregatedFrequencyLineDataEntity>)];
    }
}
