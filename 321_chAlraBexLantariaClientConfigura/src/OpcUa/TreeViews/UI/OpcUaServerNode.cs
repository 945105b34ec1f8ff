/*
 * Tree node for an OPC UA server in the hardware view; child handling comes from the
 * XmlChildHierarchicalTreeNode base, and this class only supplies OpcUaServerPane as its parameter
 * pane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeViews.UI
{
    internal class OpcUaServerNode : XmlChildHierarchicalTreeNode<OpcUaServerGraphNode, OpcUaServer>
    {
        public OpcUaServerNode(OpcUaServerGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(OpcUaServerPane) };
        }
    }
}
