/*
 * Tree node for a network Modbus device. All its behaviour comes from ModbusDeviceTreeNode except
 * the parameter pane, which is NetworkModbusDevicePane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using LantariaConfigurator.Modbus.Configurator;
using ModbusConfigurator.Modbus.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes;

internal class NetworkModbusDeviceTreeNode : ModbusDeviceTreeNode<NetworkModbusDeviceConfigurator, NetworkModbusDevice>
{
	public NetworkModbusDeviceTreeNode(NetworkModbusDeviceConfigurator graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, factory)
	{
	}

	protected override Type[] GetPaneTypes()
	{
		// A one-element array, so NetworkModbusDevicePane is the only pane type this node reports.
		return new Type[1] { typeof(NetworkModbusDevicePane) };
	}
}
