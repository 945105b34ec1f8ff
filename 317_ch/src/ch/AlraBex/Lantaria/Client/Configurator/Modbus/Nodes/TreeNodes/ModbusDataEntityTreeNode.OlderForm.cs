/*
 * Wraps a Modbus data entity's graph node as a hardware configuration tree node, changing the base
 * class behaviour only in name binding and in the set of editing panes.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes
{
    internal class ModbusDataEntityTreeNode : HardwareConfigurationTreeNode<ModbusDataEntityGraphNode, Lantaria.Configuration.Modbus.ModbusDataEntity>
    {
        /// <summary>
        /// Opts into the base class's old name binding, the same setting that
        /// ModbusProcessingBlockTreeNode uses.
        /// </summary>
        protected override bool UseOldNameBinding => true;
        public ModbusDataEntityTreeNode(ModbusDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory) :
            base(graphNode, factory)
        {
        }
        protected override Type[] GetPaneTypes()
        {
            // A single pane type is listed for editing this node.
            return new[] { typeof(ModbusDataEntityPane) };
        }
    }
}
