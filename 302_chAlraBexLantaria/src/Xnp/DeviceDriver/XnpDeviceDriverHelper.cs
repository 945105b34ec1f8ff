/*
 * Turns a connectable device's connection mode into a driver connection configuration: a host name
 * or address mode gives a manual configuration, and discovery mode gives one keyed by the device's
 * serial number.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

public static class XnpDeviceDriverHelper
{
    public static IDriverConnectionConfiguration GetDriverConnectionConfiguration(IConnectableDevice connectableDevice)
    {
        // Any other mode value throws ArgumentOutOfRangeException, so each new connection mode
        // needs its own case here.
        return connectableDevice.ConnectionMode switch
        {
            ch.AlraBex.Lantaria.ConnectionMode.HostNameOrIpAddress => new ManualDriverConnectionConfiguration(connectableDevice.HostNameOrAddress),
            ch.AlraBex.Lantaria.ConnectionMode.BonjourDiscovery => new DiscoveredDriverConnectionConfiguration(connectableDevice.SerialNumber),
            _ => throw new ArgumentOutOfRangeException()
        };
    }
}
