using ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.SetIpConfiguration;
using ch.AlraBex.Lantaria.Xnp;
using System.Net;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.UdpSysConfigService.SetIpConfiguration
{
    /// <summary>
    /// Executes the SetIpConfiguration command.
    /// </summary>
    public static class SetIpConfiguration
    {
        /// <summary>
        /// Executes the specified udp socket.
        /// </summary>
        /// <param name="udpSocket">The UDP socket.</param>
        /// <param name="deviceSerialNumber">The device serial number.</param>
        /// <param name="configuration">The IP configuration.</param>
        /// <param name="port">The port (=DmsPort.Setup).</param>
        public static void Execute(
            XnpUdpSocket udpSocket,
            string deviceSerialNumber,
            XnpDeviceIpConfiguration configuration,
            int port
        )
        {
            // The request goes to the broadcast address, so the device is selected by the serial
            // number in the message, prefixed with an asterisk, not by its IP.
            var response = udpSocket.ExecuteRequest<SetIpConfigurationResponseMessage>(
                new SetIpConfigurationRequestMessage("*" + deviceSerialNumber, configuration),
                new IPEndPoint(IPAddress.Broadcast, port)
            );

            // Any status other than OK is reported as a configuration error; no other status is
            // distinguished.
            if (response.StatusId != SetIpConfigurationResponseMessage.STATUS_OK)
            {
                throw new XnpException(
                    XnpErrorCode.ConfigurationError,
                    $"{nameof(SetIpConfigurationResponseMessage)} response status is non-zero."
                );
            }
        }
    }
}
