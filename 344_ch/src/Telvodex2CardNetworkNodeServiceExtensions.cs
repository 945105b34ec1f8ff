/*
 * Opens a TCP connection to one of a card's network services. It takes the first end point that
 * answers, builds a socket whose message factory depends on the service's protocol version, and
 * connects it. Only version 2 is handled; any other version throws NotSupportedException before a
 * socket exists.
 */
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using System;
using ch.AlraBex.Lantaria;
using System.Net;
using System.Threading;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.Belrevia.V2;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties;

internal static class Telvodex2CardNetworkNodeServiceExtensions
{
	public static XnpTcpSocket GetConnectedSocket(this Telvodex2CardNetworkNodeService service)
	{
		IPEndPoint ipEndPoint = service.EndPoints.GetFirstRespondingEndPoint();
		if (ipEndPoint == null)
		{
			throw new ApplicationException(Resources.ErrorMsg_CardCantBeConnected);
		}
		XnpTcpSocket xnpTcpSocket = new XnpTcpSocket(GetMessageFactory(service));
		xnpTcpSocket.Connect(ipEndPoint, CancellationToken.None);
		return xnpTcpSocket;
	}

	private static IXnpMessageFactory GetMessageFactory(Telvodex2CardNetworkNodeService service)
	{
		if (2 == service.XnpVersion)
		{
			return Telvodex2MessageFactory.ResponseFactory;
		}
		throw new NotSupportedException();
	}
}
