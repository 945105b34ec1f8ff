/*
 * Shows an Xtran DC input channel graph node as a tree node in the hardware configuration view,
 * with one parameter pane. It takes its children through the LayoutChildNodesProvider nested in
 * DmsXtranChannelConfigurationNodeBase, unlike the dynamic input channel node.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.ConfigurationHardware.Xtran;

internal class DmsXtranDcInputChannelConcreteNode :
    HierarchicalTreeNode<XtranDcInputChannelGraphNode, DmsXtranDcInputChannel, DmsXtranChannelConfigurationNodeBase.LayoutChildNodesProvider>,
    ILayoutChildTreeNode
{
    protected override bool UseOldNameBinding => true;

    /// <summary>
    /// Index 3 puts this node after the dynamic input channel node, which returns 2, when siblings
    /// are ordered by this value.
    /// </summary>
    public override int SortIndex => 3;

    public DmsXtranDcInputChannelConcreteNode(
        XtranDcInputChannelGraphNode graphNode,
        IConfiguratorTreeFactory factory)
        : base(graphNode, ConfigurationView.Hardware, factory)
    {
    }

    protected override Type[] GetPaneTypes()
    {
        return new[]
        {
            typeof(DmsXtranDcInputChannelPane),
        };
    }
}
