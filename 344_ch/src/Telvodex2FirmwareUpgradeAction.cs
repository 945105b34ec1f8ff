/*
 * Adapts the shared firmware upgrade action to this card. It supplies the fixed order in which
 * component images are sent and maps component id strings to the CardVersions enum for display
 * names and sensitivity checks. It reaches the card through its TCP system configuration service.
 * GetCardVersions opens and disposes its own socket, while UploadAndUpgrade works on a socket the
 * base class passes in.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService;
using System;
using ch.AlraBex.Lantaria;
using System.Net;

internal class Telvodex2FirmwareUpgradeAction : FirmwareUpgradeAction
{
	/// <summary>
	/// Returned as-is by GetComponentSendingOrder: the main firmware first, then the two FPGA
	/// images. The same array instance is handed out every time, so changing its contents changes
	/// the order for every action.
	/// </summary>
	private static readonly string[] m_componentIdInSendingOrder = new string[3]
	{
		CardVersions.ComponentId.Telvodex2Firmware.ToString(),
		CardVersions.ComponentId.FpgaCompactDaq.ToString(),
		CardVersions.ComponentId.FpgaLvdt.ToString()
	};

	private const string CARD_TYPE = "TELVODEX";

	public Telvodex2FirmwareUpgradeAction(ISystemManagerNode device)
		: base(device)
	{
	}

	public override string GetComponentDisplayName(string target)
	{
		return CardVersions.ToLocalizedString(Cast(target));
	}

	public override bool IsCardTypeValid(string cardType)
	{
		// Both sides are lowercased before comparing, so case does not matter. A null card type
		// gives false instead of throwing.
		return cardType != null && cardType.ToLower().Equals(KKRUKGYQPI.SEQUGERPPM(13391).ToLower());
	}

	protected override bool IsSensitiveComponent(string target)
	{
		return CardVersions.IsSensitive(Cast(target));
	}

	protected override string[] GetComponentSendingOrder()
	{
		return m_componentIdInSendingOrder;
	}

	protected override XnpTcpSocket GetConnectedSocket(ISystemManagerNode device)
	{
		XnpTcpSocket xnpTcpSocket = new XnpTcpSocket(global::ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.MessageFactory.ResponseFactory);
		// CheckAndCastNode throws ArgumentNullException for a null device and
		// NotSupportedException for a node that is not a Telvodex2DeviceNode. A null end point
		// means no end point of the TCP configuration service answered.
		System.Net.IPEndPoint ipEndPoint = CheckAndCastNode(device).NetworkNode.SysConfigTcpService.EndPoints.GetFirstRespondingEndPoint();
		if (ipEndPoint == null)
		{
			throw new ApplicationException(Resources.ErrorMsg_CardCantBeConnected);
		}
		xnpTcpSocket.Connect(ipEndPoint);
		return xnpTcpSocket;
	}

	protected override XnpDeviceVersions GetCardVersions(ISystemManagerNode device)
	{
		using XnpTcpSocket socket = GetConnectedSocket(device);
		return global::ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetCardVersions.GetCardVersions.Execute(socket);
	}

	protected override void UploadAndUpgrade(XnpTcpSocket socket, bool doUpgrade, byte[] content)
	{
		// The third argument is the negation of doUpgrade, so the caller's flag and the protocol
		// call's flag have opposite sense.
		global::ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.FirmwareUpgrade.FirmwareUpgrade.Execute(socket, content, !doUpgrade);
	}

	private static CardVersions.ComponentId Cast(string component)
	{
		// Two-argument Enum.Parse is case-sensitive. It throws ArgumentException for text that
		// names no ComponentId member.
		return (CardVersions.ComponentId)Enum.Parse(typeof(CardVersions.ComponentId), component);
	}

	private static Telvodex2DeviceNode CheckAndCastNode(ISystemManagerNode node)
	{
		if (node == null)
		{
			throw new ArgumentNullException(KKRUKGYQPI.SEQUGERPPM(12696));
		}
		if (!(node is Telvodex2DeviceNode result))
		{
			throw new NotSupportedException();
		}
		return result;
	}
}
