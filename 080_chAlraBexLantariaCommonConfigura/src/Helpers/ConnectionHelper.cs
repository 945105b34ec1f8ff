/*
 * Picks the string that identifies a connectable device: the host name or address in direct mode,
 * the serial number under Bonjour discovery, and throws ArgumentOutOfRangeException for any other
 * mode.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Helpers
{
    public static class ConnectionHelper
    {
        public static string GetDeviceIdentification(IConnectableDevice device)
            => device.ConnectionMode switch
            {
                ConnectionMode.HostNameOrIpAddress => device.HostNameOrAddress,
                ConnectionMode.BonjourDiscovery => device.SerialNumber,
                _ => throw new ArgumentOutOfRangeException()
            };
    }
}
