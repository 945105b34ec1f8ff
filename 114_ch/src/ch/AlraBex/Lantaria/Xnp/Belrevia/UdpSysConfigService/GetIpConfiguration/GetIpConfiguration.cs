using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.GetIpConfiguration;

public static class GetIpConfiguration
{
    internal const ushort COMMAND_ID = 3;

    public static XnpDeviceIpConfiguration Execute(XnpUdpSocket udpSocket, string deviceSerialNumber, int port)
    {
        GetIpConfigurationResponseMessage response = udpSocket.ExecuteRequest<GetIpConfigurationResponseMessage>(
            new GetIpConfigurationRequestMessage("*" + deviceSerialNumber),
            new IPEndPoint(IPAddress.Broadcast, port));

        if (response.StatusId == GetIpConfigurationResponseMessage.STATUS_OK)
        {
            return response.IpConfiguration;
        }

        throw new XnpException(XnpErrorCode.ConfigurationError, $"{nameof(GetIpConfigurationResponseMessage)} response status is non-zero.");
    }
}
