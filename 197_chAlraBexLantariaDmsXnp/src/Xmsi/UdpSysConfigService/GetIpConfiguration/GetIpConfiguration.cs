using ch.AlraBex.Lantaria.Dms.Xnp.UdpSysConfigService.GetIpConfiguration;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.UdpSysConfigService.GetIpConfiguration
{
    /// <summary>
    /// Executes the GetIpConfiguration command.
    /// </summary>
    public static class GetIpConfiguration
    {
        /// <summary>
        /// Executes the specified udp socket.
        /// </summary>
        /// <param name="udpSocket">The UDP socket.</param>
        /// <param name="deviceSerialNumber">The device serial number.</param>
        /// <param name="port">The port (=DmsPort.Discovery).</param>
        /// <returns>The IP configuration.</returns>
        public static XnpDeviceIpConfiguration Execute(XnpUdpSocket udpSocket, string deviceSerialNumber, int port)
        {
            // Broadcast lets a device be reached even when its current IP address is unknown; the
            // serial number with an asterisk prefix selects it.
            var response = udpSocket.ExecuteRequest<GetIpConfigurationResponseMessage>(
                new GetIpConfigurationRequestMessage("*" + deviceSerialNumber),
                new System.Net.IPEndPoint(System.Net.IPAddress.Broadcast, port)
            );

            // The IP configuration is returned only on OK status; every other status throws a
            // configuration error.
            if (response.StatusId == GetIpConfigurationResponseMessage.STATUS_OK)
            {
                return response.IpConfiguration;
            }

            throw new XnpException(
                XnpErrorCode.ConfigurationError,
                $"{nameof(GetIpConfigurationResponseMessage)} response status is non-zero."
            );
        }
    }
}
