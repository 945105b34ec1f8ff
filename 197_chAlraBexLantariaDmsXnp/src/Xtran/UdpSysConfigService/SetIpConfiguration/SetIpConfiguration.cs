/*
 * Writes an IP configuration to a device by broadcasting a set request on the given port,
 * addressed by the -DeviceSN prefix plus the serial; any response status other than 1 raises
 * XnpException, and success returns nothing.
 */
using System;
using System.Net;
using System.Net.Sockets;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.SetIpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService.SetIpConfiguration
{
    public static class SetIpConfiguration
    {
        public static void Execute(XnpUdpSocket udpSocket, String deviceSerialNumber, XnpDeviceIpConfiguration configuration, Int32 port)
        {
            // Builds the same prefix format as the get request, here with string interpolation.
            var message = new SetIpConfigurationRequestMessage($"-DeviceSN{deviceSerialNumber}", configuration);

            var responseMessage  = udpSocket.ExecuteRequest<SetIpConfigurationResponseMessage>(message, new IPEndPoint(IPAddress.Broadcast, port));

            if (responseMessage.StatusId != 1)
            {
                throw new XnpException(XnpErrorCode.Unknown, $"The Ip configuration could not be set");
            }
        }
    }
}
