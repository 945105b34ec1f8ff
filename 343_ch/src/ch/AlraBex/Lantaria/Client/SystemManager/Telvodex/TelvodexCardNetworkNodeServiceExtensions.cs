namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex;

using System;
using System.Net;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2;
using ch.AlraBex.Lantaria.Telvodex.Discovery;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;

internal static class TelvodexCardNetworkNodeServiceExtensions
{
    /// <summary>
    /// This method tries to connect to the card
    /// </summary>
    /// <param name="service">Service used to connect to the card.</param>
    /// <returns>A connected socket if connection succeeded.</returns>
    /// <exception cref="ApplicationException">Resources.ErrorMsg_CardCantBeConnected if card cannot be connected.</exception>
    /// <exception cref="NotSupportedException">Error code is not supported (wrong XnpVersion?).</exception>
    public static XnpTcpSocket GetConnectedSocket(this TelvodexCardNetworkNodeService service)
    {
        // Takes the first endpoint that answers. If none answers, the card counts as unreachable
        // and no socket is created.
        IPEndPoint endPoint = service.EndPoints.GetFirstRespondingEndPoint();
        if (endPoint == null)
        {
            throw new ApplicationException(Resources.ErrorMsg_CardCantBeConnected);
        }
        // The message factory must match the card's protocol version, or its responses cannot be
        // decoded.
        var xnpSocket = new XnpTcpSocket(service.GetMessageFactory());
        xnpSocket.Connect(endPoint);

        return xnpSocket;
    }

    /// <summary>
    /// Picks the response factory from the card's protocol version. A missing version counts as
    /// version 1. Any version above 2 throws NotSupportedException.
    /// </summary>
    private static IXnpMessageFactory GetMessageFactory(this TelvodexCardNetworkNodeService service)
    {
        var xnpVersion = service.XnpVersion ?? 0;
        switch (xnpVersion)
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
