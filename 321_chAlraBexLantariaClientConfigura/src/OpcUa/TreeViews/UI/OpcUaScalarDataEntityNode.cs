/*
 * Tree node for a single OPC UA scalar data entity in the hardware view; it manages no children
 * and offers only the scalar data entity parameter pane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeViews.UI
{
    internal class OpcUaScalarDataEntityNode : HierarchicalTreeNode<OpcUaScalarDataEntityGraphNode, OpcUaScalarDataEntity, HierarchicalTreeNode>
    {
        /// <summary>
        /// Always true, which opts this node into the base class's old name binding.
        /// </summary>
        protected override bool UseOldNameBinding { get { return true; } }

        public OpcUaScalarDataEntityNode(OpcUaScalarDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(OpcUaScalarDataEntityPane) };
        }
    }
}
