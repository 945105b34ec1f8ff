/*
 * Tree node for a ModbusServer that cannot be copied, pasted or deleted, and whose parameters are
 * edited in a single ConfigurationPane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.ParameterPanes;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    class ModbusServerTreeNode
        : XmlChildHierarchicalTreeNode<ModbusServerGraphNode, global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer>
    {
        /// <summary>
        /// Copy, paste and delete are all switched off unconditionally for this node.
        /// </summary>
        public override bool CanCopy
        {
            get { return false; }
        }

        public override bool CanPaste
        {
            get { return false; }
        }

        public override bool CanDelete
        {
            get { return false; }
        }

        public ModbusServerTreeNode(ModbusServerGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory)
            : base(graphNode, view, factory)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            // Only one pane type is offered: the ConfigurationPane from the ParameterPanes
            // namespace.
            return new[] { typeof(ConfigurationPane) };
        }
    }
}
