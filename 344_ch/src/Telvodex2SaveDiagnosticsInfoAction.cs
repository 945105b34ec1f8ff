/*
 * Fetches a card's diagnostics archive over its main TCP service. The node is checked and cast, a
 * connected socket is opened through the service extension, and one debug-info request is sent.
 * The returned bytes are used only when the response status is 1. Status 2 becomes an XnpException
 * with UnknownCommand and any other status one with Failure.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.Belrevia.V2;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using System;

internal class Telvodex2SaveDiagnosticsInfoAction : SaveDiagnosticsInfoAction
{
	public Telvodex2SaveDiagnosticsInfoAction(ISystemManagerNode node)
		: base(node)
	{
	}

	protected override byte[] GetDiagnosticsInformation(ISystemManagerNode node)
	{
		// The using block disposes the socket whether the bytes are returned or an XnpException
		// leaves the method.
		using (XnpTcpSocket xnpTcpSocket = Telvodex2CardNetworkNodeServiceExtensions.GetConnectedSocket(CheckAndCastNode(node).NetworkNode.MainService))
		{
			GetDebugInfoResponseMessage getDebugInfoResponseMessage = xnpTcpSocket.ExecuteRequest<GetDebugInfoResponseMessage>(new GetDebugInfoRequestMessage());
			switch (getDebugInfoResponseMessage.StatusId)
			{
			case 1:
				return getDebugInfoResponseMessage.TagGzFile;
			case 2:
				throw new XnpException(XnpErrorCode.UnknownCommand, KKRUKGYQPI.SEQUGERPPM(13319));
			default:
				throw new XnpException(XnpErrorCode.Failure, KKRUKGYQPI.SEQUGERPPM(13376));
			}
		}
	}

	private static Telvodex2DeviceNode CheckAndCastNode(ISystemManagerNode node)
	{
		if (node == null)
		{
			throw new ArgumentNullException(KKRUKGYQPI.SEQUGERPPM(14039));
		}
		if (!(node is Telvodex2DeviceNode result))
		{
			throw new NotSupportedException();
		}
		return result;
	}
}
