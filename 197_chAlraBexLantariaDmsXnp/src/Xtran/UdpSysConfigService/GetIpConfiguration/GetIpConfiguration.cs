/*
 * Reads a device's IP configuration over UDP: a request carrying the serial number is broadcast on
 * the given port, and the decoded configuration is returned only when the reply's status id is 1;
 * any other status raises XnpException.
 */
using System;
using System.Net;
using System.Net.Sockets;

using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.GetIpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService.GetIpConfiguration
{
    public static class GetIpConfiguration
    {
        public static XnpDeviceIpConfiguration Execute(XnpUdpSocket udpSocket, String deviceSerialNumber, Int32 port)
        {
            // The serial is appended to the fixed prefix, so serial 1234 gives "-DeviceSN1234".
            var message = new GetIpConfigurationRequestMessage("-DeviceSN" + deviceSerialNumber);

            GetIpConfigurationResponseMessage responseMessage = udpSocket.ExecuteRequest<GetIpConfigurationResponseMessage>(message, 
                                                                                                            new IPEndPoint(IPAddress.Broadcast, port));

            if (responseMessage.StatusId == 1)
            {
                return responseMessage.IpConfiguration;
            }
            throw new XnpException(XnpErrorCode.Unknown, $"The Ip configuration could not be retrieved.");
        }
    }
}
