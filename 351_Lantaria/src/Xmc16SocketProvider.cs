using System;
using System.Net;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Xnp;

internal static class Xmc16SocketProvider
{
	public static XnpTcpSocket GetConnectedSocket(XmxDeviceNetworkNodeService service)
	{
		if (service == null)
		{
			throw new ArgumentNullException("service");
		}
		IPEndPoint endPoint = service.EndPoints.GetFirstRespondingEndPoint();
		if (endPoint == null)
		{
			throw new XnpException(XnpErrorCode.ConnectionRefused, ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties.Resources.ErrorMsg_CardCantBeConnected);
		}
		XnpTcpSocket xnpSocket = new XnpTcpSocket(ch.AlraBex.Lantaria.Xmc.Xnp.V1.Xmc16MessageFactory.Xmc16ResponseFactory);
		xnpSocket.Connect(endPoint);
		return xnpSocket;
	}
}
