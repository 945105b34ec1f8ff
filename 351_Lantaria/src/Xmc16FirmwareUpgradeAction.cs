/*
 * Adapts the generic firmware upgrade action to XMC16-family cards. The base class drives the
 * process and calls back here for component names, the order in which components are sent, a
 * connected TCP socket, the card's current versions and the actual upload. Each device call maps
 * the card's status id the same way: 1 is success, 2 raises a NackReceived XnpException and
 * anything else raises an UnexpectedAnswer XnpException. Node arguments must be Xmc16DeviceNode
 * instances, and component names must parse as Xmc16CardVersions.ComponentId names.
 */
using System;

internal class Xmc16FirmwareUpgradeAction : ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade.FirmwareUpgradeAction
{
	private const string CARD_TYPE = "XMC16-XMV16";

	private readonly ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode _deviceNode;

	public Xmc16FirmwareUpgradeAction(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode device) : base(device)
	{
		_deviceNode = device;
	}

	/// <summary>
	/// Chooses the device type from the concrete class of the node given to the constructor. Any
	/// node other than the three listed classes throws NotSupportedException before target is
	/// parsed.
	/// </summary>
	public override string GetComponentDisplayName(string target)
	{
		ch.AlraBex.Lantaria.DeviceType deviceType;
		if (_deviceNode is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmcc16DeviceNode)
		{
			deviceType = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider.XmcDeviceType;
		}
		else if (_deviceNode is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmcv16DeviceNode)
		{    
			deviceType = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider.XmvDeviceType;
		}
		else if (_deviceNode is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmcvs16DeviceNode)
		{
			deviceType = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider.XmvsDeviceType;
		}
		else
		{
			throw new NotSupportedException(EncryptedStrings.GetString(14546));
		}
		return ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ToLocalizedString(Cast(target), deviceType);
	}
	public override bool IsCardTypeValid(string cardType)
	{
		// A null card type counts as valid; otherwise both sides are lowered before comparison, so
		// case differences are ignored.
		return cardType is null || (cardType.ToLower() == EncryptedStrings.GetString(14394).ToLower());
	}

	protected override bool IsSensitiveComponent(string target)
	{
		return ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.IsSensitive(Cast(target));
	}

	/// <summary>
	/// The base action sends components in this array's order: FPGA, then BootLoader, then
	/// Applications.
	/// </summary>
	protected override string[] GetComponentSendingOrder()
	{
		return _componentIdInSendingOrder;
	}

	protected override ch.AlraBex.Lantaria.Xnp.XnpTcpSocket GetConnectedSocket(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode device)
	{
		return Xmc16SocketProvider.GetConnectedSocket(CheckAndCastNode(device).NetworkNode.SysConfigTcpService);
	}

	protected override ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions GetCardVersions(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode device)
	{
		// Opens a dedicated socket only for the version query and disposes it when the method
		// ends, whether it returns or throws.
		using (var socket = Xmc16SocketProvider.GetConnectedSocket(CheckAndCastNode(device).NetworkNode.SysConfigTcpService))
		{
			var response = socket.ExecuteRequest<ch.AlraBex.Lantaria.Xmc.Xnp.V1.GetCardVersionsResponseXmc16Message>(new ch.AlraBex.Lantaria.Xmc.Xnp.V1.GetCardVersionsRequestXmc16Message(), TimeSpan.Zero);
			switch (response.StatusId)
			{
				case 1:
				{
					return response.DeviceVersions;
				}
				case 2:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.NackReceived, EncryptedStrings.GetString(14347));
				}
				default:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, EncryptedStrings.GetString(14426));
				}
			}
		}
	}

	protected override void UploadAndUpgrade(ch.AlraBex.Lantaria.Xnp.XnpTcpSocket socket, bool doUpgrade, byte[] content)
	{
		// doUpgrade selects between the upload-and-upgrade request and the upload-only request;
		// both carry the same content and share the same status handling.
		if (doUpgrade)
		{
			var status = socket.ExecuteRequest<ch.AlraBex.Lantaria.Xmc.Xnp.V1.UploadFirmwareAndUpgradeResponseXmc16Message>(new ch.AlraBex.Lantaria.Xmc.Xnp.V1.UploadFirmwareAndUpgradeRequestXmc16Message(content), TimeSpan.Zero).StatusId;
			switch (status)
			{
				case 1:
				{
					break;
				}
				case 2:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.NackReceived, EncryptedStrings.GetString(14765));
				}
				default:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, EncryptedStrings.GetString(14819));
				}
			}
		}
		else
		{
			var status = socket.ExecuteRequest<ch.AlraBex.Lantaria.Xmc.Xnp.V1.UploadFirmwareResponseXmc16Message>(new ch.AlraBex.Lantaria.Xmc.Xnp.V1.UploadFirmwareRequestXmc16Message(content), TimeSpan.Zero).StatusId;
			switch (status)
			{
				case 1:
				{
					break;
				}
				case 2:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.NackReceived, EncryptedStrings.GetString(14629));
				}
				default:
				{
					throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, EncryptedStrings.GetString(14709));
				}
			}
		}
	}

	private static ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId Cast(string component)
	{
		// Enum.Parse here is case-sensitive and throws ArgumentException for a name that is not a
		// ComponentId member, so display-name and sensitivity queries fail on unknown targets.
		return (ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId)Enum.Parse(typeof(ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId), component);
	}
	/// <summary>
	/// Rejects null with ArgumentNullException and any node that is not an Xmc16DeviceNode with
	/// NotSupportedException, so callers can use NetworkNode on the result without further checks.
	/// </summary>
	private static ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmc16DeviceNode CheckAndCastNode(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node)
	{
		if (null == node)
		{
			throw new ArgumentNullException(EncryptedStrings.GetString(14681));
		}
		var deviceNode = node as ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmc16DeviceNode;
		if (!(node is ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes.Xmc16DeviceNode))
		{
			throw new NotSupportedException();
		}
		return deviceNode;
	}

	private static readonly string[] _componentIdInSendingOrder = new string[] { ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId.FPGA.ToString(), ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId.BootLoader.ToString(), ch.AlraBex.Lantaria.Xmc.Xnp.Xmc16CardVersions.ComponentId.Applications.ToString() };
}
