/*
 * Reads and writes a card's IP settings over UDP through its system configuration service. Each
 * get or set opens its own UDP socket and addresses the card by serial number. The port comes from
 * the first end point of that service, and GetPort throws before any request is sent if the
 * service is not reachable. Two interface names map to localized adapter labels; all other names
 * go to the base.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Linq;

internal class Telvodex2IpConfigurationAction : IpConfigurationAction
{
	public Telvodex2IpConfigurationAction(Telvodex2DeviceNode device)
		: base(device)
	{
	}

	protected override XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode node)
	{
		// Direct cast: a node of any other type throws InvalidCastException.
		Telvodex2DeviceNode telvodex2DeviceNode = (Telvodex2DeviceNode)node;
		using XnpUdpSocket xnpUdpSocket = new XnpUdpSocket(GetXnpMessageFactory());
		// Unexpected answers on this socket are ignored rather than failing the request.
		xnpUdpSocket.IgnoreUnexpectedAnswer = true;
		return global::ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.GetIpConfiguration.GetIpConfiguration.Execute(xnpUdpSocket, telvodex2DeviceNode.NetworkNode.SerialNumber, GetPort(telvodex2DeviceNode));
	}

	protected override void SetIpConfiguration(ISystemManagerNode node, XnpDeviceIpConfiguration configuration)
	{
		// Same cast and socket setup as the read, so the same node type and reachability rules
		// apply to writes.
		Telvodex2DeviceNode telvodex2DeviceNode = (Telvodex2DeviceNode)node;
		using XnpUdpSocket xnpUdpSocket = new XnpUdpSocket(GetXnpMessageFactory());
		xnpUdpSocket.IgnoreUnexpectedAnswer = true;
		global::ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.SetIpConfiguration.SetIpConfiguration.Execute(xnpUdpSocket, telvodex2DeviceNode.NetworkNode.SerialNumber, configuration, GetPort(telvodex2DeviceNode));
	}

	protected override string GetInterfaceDisplayName(ISystemManagerNode device, string interfaceName)
	{
		// Lowercasing first makes the two known names match in any case. A null interface name
		// throws NullReferenceException here.
		string lowerInterfaceName = interfaceName.ToLower();
		if (lowerInterfaceName == KKRUKGYQPI.SEQUGERPPM(13756))
		{
			return ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties.Resources.EthernetAdapter1;
		}
		if (lowerInterfaceName == KKRUKGYQPI.SEQUGERPPM(12674))
		{
			return ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties.Resources.EthernetAdapter2;
		}
		return base.GetInterfaceDisplayName(device, interfaceName);
	}

	private IXnpMessageFactory GetXnpMessageFactory()
	{
		return global::ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.MessageFactory.ResponseFactory;
	}

	private int GetPort(Telvodex2DeviceNode node)
	{
		if (!node.NetworkNode.SysConfigUdpService.IsReachable())
		{
			throw new NotSupportedException(KKRUKGYQPI.SEQUGERPPM(12701));
		}
		// Only the port of the first end point is used. First throws InvalidOperationException if
		// the end point list is empty.
		return node.NetworkNode.SysConfigUdpService.EndPoints.First().Port;
	}
}
