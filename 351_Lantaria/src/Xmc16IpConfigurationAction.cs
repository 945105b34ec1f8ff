/*
 * Reads and writes the IP settings of XMC16-family cards over UDP for the generic IP configuration
 * action. Get and set both validate the node first and refuse to run when the node's UDP service
 * is not reachable. Each then opens a short-lived socket and broadcasts a request addressed to the
 * card by its serial number. Status 1 is success, 2 is a card-side error and anything else is an
 * unexpected answer, each with its own resource message. Display names for the Network and Xio
 * interfaces come from card-specific resources.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

internal class Xmc16IpConfigurationAction : ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction
{
	public Xmc16IpConfigurationAction(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node) : base(node)
	{
	}

	protected override ch.AlraBex.Lantaria.Xnp.XnpDeviceIpConfiguration GetIpConfiguration(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node)
	{
		var deviceNode = CheckAndCastNode(node);
		// Checking reachability first avoids opening a socket and broadcasting when the card's
		// service cannot answer.
		if (!deviceNode.NetworkNode.SysConfigUdpService.IsReachable())
		{
			throw new InvalidOperationException(EncryptedStrings.GetString(14235));
		}
		// The socket is built with the XMC16 response factory so replies decode into XMC16 message
		// types, and the using block disposes it on every exit path.
		using (var socket = new ch.AlraBex.Lantaria.Xnp.XnpUdpSocket(ch.AlraBex.Lantaria.Xmc.Xnp.V1.Xmc16MessageFactory.Xmc16ResponseFactory))
		{
			// Replies arrive from a broadcast, so the socket is told to ignore answers it does not
			// expect rather than fail on them.
			socket.IgnoreUnexpectedAnswer = true;
			// The request goes to the service's broadcast end point; the serial number in the
			// message selects which card should respond.
			var response = socket.ExecuteRequest<ch.AlraBex.Lantaria.Xmc.Xnp.V1.GetIpConfigurationResponseXmc16Message>(new ch.AlraBex.Lantaria.Xmc.Xnp.V1.GetIpConfigurationRequestXmc16Message(deviceNode.NetworkNode.SerialNumber), deviceNode.NetworkNode.SysConfigUdpService.GetBroadcastEndPoint());
			switch (response.StatusId)
			{
				case 1:
				{
					return response.Configuration;
				}
				case 2:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.NackReceived, ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction.Resources.ErrorMsgErrorOnCardWhenGettingIpSettings);
				}
				default:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction.Resources.ErrorMsgUnknownErrorWhenGettingIpSettings);
				}
			}
		}
	}

	protected override void SetIpConfiguration(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node, ch.AlraBex.Lantaria.Xnp.XnpDeviceIpConfiguration configuration)
	{
		var deviceNode = CheckAndCastNode(node);
		if (!deviceNode.NetworkNode.SysConfigUdpService.IsReachable())
		{
			throw new InvalidOperationException(EncryptedStrings.GetString(14316));
		}
		using (var socket = new ch.AlraBex.Lantaria.Xnp.XnpUdpSocket(ch.AlraBex.Lantaria.Xmc.Xnp.V1.Xmc16MessageFactory.Xmc16ResponseFactory))
		{
			socket.IgnoreUnexpectedAnswer = true;
			// Same broadcast exchange as the get path, with the new configuration sent alongside
			// the serial number; only the status id is kept.
			var status = socket.ExecuteRequest<ch.AlraBex.Lantaria.Xmc.Xnp.V1.SetIpConfigurationResponseXmc16Message>(new ch.AlraBex.Lantaria.Xmc.Xnp.V1.SetIpConfigurationRequestXmc16Message(deviceNode.NetworkNode.SerialNumber, configuration), deviceNode.NetworkNode.SysConfigUdpService.GetBroadcastEndPoint()).StatusId;
			switch (status)
			{
				case 1:
				{
					break;
				}
				case 2:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.NackReceived, ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction.Resources.ErrorMsgErrorOnCardWhenSettingIpSettings);
				}
				default:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction.Resources.ErrorMsgUnknownErrorWhenSettingIpSettings);
				}
			}
		}
	}

	protected override string GetInterfaceDisplayName(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node, string interfaceName)
	{
		// Any exception inside the try, such as an interface name that is not an InterfaceName
		// member, falls back to the base display name.
		try
		{
			var name = (ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16IpConfiguration.InterfaceName)(Enum.Parse(typeof(ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16IpConfiguration.InterfaceName), interfaceName));
			// For Network, a node of none of the three listed classes drops through to the base
			// name instead of throwing.
			if (name == ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16IpConfiguration.InterfaceName.Network)
			{
				if (node is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmcc16DeviceNode)
				{
					return ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties.Resources.Xmc16Card;
				}
				else if (node is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmcv16DeviceNode)
				{
					return ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties.Resources.Xmv16Card;
				}
				else if (node is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmcvs16DeviceNode)
				{
					return ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties.Resources.Xmvs16Card;
				}
			}
			else if (name == ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16IpConfiguration.InterfaceName.Xio)
			{
				return ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties.Resources.XioCard;
			}
			return base.GetInterfaceDisplayName(node, interfaceName);
		}
		catch
		{
			return base.GetInterfaceDisplayName(node, interfaceName);
		}
	}

	/// <summary>
	/// Repeats the firmware action's node check: null gives ArgumentNullException, a
	/// non-Xmc16DeviceNode gives NotSupportedException.
	/// </summary>
	private static ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmc16DeviceNode CheckAndCastNode(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node)
	{
		if (null == node)
		{
			throw new ArgumentNullException(EncryptedStrings.GetString(14133));
		}
		var deviceNode = node as ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmc16DeviceNode;
		if (!(node is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmc16DeviceNode))
		{
			throw new NotSupportedException();
		}
		return deviceNode;
	}
}
