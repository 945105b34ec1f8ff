/*
 * Leaf tree node for one relay in the hardware view. It is parented under DmsXtranOutputsTreeNode,
 * builds no children or actions of its own, and edits its relay through a single DmsRelayPane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.TreeNodes.Xtran
{
    class DmsXtranRelayTreeNode : HierarchicalTreeNode<DmsXtranRelayGraphNode, DmsXtranRelay, DmsXtranOutputsTreeNode>
    {
        public DmsXtranRelayTreeNode(DmsXtranRelayGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        public override int SortIndex
        {
            get { return 1; }
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsRelayPane) };
        }
    }
}
