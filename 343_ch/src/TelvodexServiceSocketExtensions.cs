/*
 * Opens a TCP connection to a card's network service and hands it back already connected. It asks
 * the service's endpoints for one that responds and throws ApplicationException when none is
 * returned. It builds the socket with a message factory picked from the service's protocol
 * version, then connects. The caller owns the returned socket and must dispose it.
 */
using System;
using System.Net;
using System.Threading;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;
using ch.AlraBex.Lantaria.Telvodex.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Xnp;

internal static class TelvodexServiceSocketExtensions
{
	public static XnpTcpSocket GetConnectedSocket(this TelvodexCardNetworkNodeService service)
	{
		IPEndPoint firstRespondingEndPoint = service.EndPoints.GetFirstRespondingEndPoint();
		if (firstRespondingEndPoint == null)
		{
			throw new ApplicationException(Resources.ErrorMsg_CardCantBeConnected);
		}
		XnpTcpSocket xnpTcpSocket = new XnpTcpSocket(GetMessageFactory(service));
		// The default token means this connect cannot be cancelled by the caller.
		xnpTcpSocket.Connect(firstRespondingEndPoint, default(CancellationToken));
		return xnpTcpSocket;
	}

	private static IXnpMessageFactory GetMessageFactory(TelvodexCardNetworkNodeService service)
	{
		// A null version counts as 0, so 0 and 1 use the V1 factory and 2 uses V2. Any other value
		// throws NotSupportedException before a socket is created.
		switch (service.XnpVersion ?? 0)
		{
		case 0:
		case 1:
			return ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TelvodexMessageFactory.TelvoDexResponseFactory;
		case 2:
			return ch.AlraBex.Lantaria.Telvodex.Xnp.V2.TelvodexMessageFactory.TelvoDexResponseFactory;
		default:
			throw new NotSupportedException();
		}
	}
}
