/*
 * Shows an Xtran dynamic input channel graph node as a hardware-view tree node with a single
 * parameter pane. Unlike the DC input channel node, it also implements
 * IDmsXtranInputChannelTreeNode and uses DmsXtranInputChannelsTreeNode as its third type argument.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.ConfigurationHardware.Xtran;

internal class DmsXtranDynamicInputChannelConcreteNode :
    HierarchicalTreeNode<XtranDynamicInputChannelGraphNode, DmsXtranDynamicInputChannel, DmsXtranInputChannelsTreeNode>,
    ILayoutChildTreeNode, IDmsXtranInputChannelTreeNode
{
    protected override bool UseOldNameBinding => true;

    /// <summary>
    /// Returns 2, one below the DC input channel node's 3, so ordering by this index puts this node
    /// first.
    /// </summary>
    public override int SortIndex => 2;

    public DmsXtranDynamicInputChannelConcreteNode(
        XtranDynamicInputChannelGraphNode graphNode,
        IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    protected override Type[] GetPaneTypes()
    {
        return new[]
        {
            typeof(DmsXtranDynamicInputChannelPane),
        };
    }
}
