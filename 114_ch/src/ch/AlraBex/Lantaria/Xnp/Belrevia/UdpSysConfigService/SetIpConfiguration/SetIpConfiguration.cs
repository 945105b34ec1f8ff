using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.UdpSysConfigService.SetIpConfiguration;

public static class SetIpConfiguration
{
    internal const ushort COMMAND_ID = 4;

    public static void Execute(XnpUdpSocket udpSocket, string deviceSerialNumber, XnpDeviceIpConfiguration configuration, int port)
    {
        SetIpConfigurationResponseMessage response = udpSocket.ExecuteRequest<SetIpConfigurationResponseMessage>(
            new SetIpConfigurationRequestMessage("*" + deviceSerialNumber, configuration),
            new IPEndPoint(IPAddress.Broadcast, port));

        if (response.StatusId != SetIpConfigurationResponseMessage.STATUS_OK)
        {
            throw new XnpException(XnpErrorCode.ConfigurationError, $"{nameof(SetIpConfigurationResponseMessage)} response status is non-zero.");
        }
    }
}
