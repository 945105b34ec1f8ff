/*
 * Helper constants and methods for the XMX driver. One method clamps a controller's requested
 * update rate to the device minimum, and the other turns a device's connection settings into
 * either a manual address list or a discovery configuration keyed by serial number.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

/// <summary>
/// Collection of common constants and helper methods, used by the Parameter Driver.
/// </summary>
public static class XmxDeviceDriverHelper
{
    /// <summary>
    /// As declared in the XMX specification.
    /// </summary>
    public const int MAX_CHANNELS_ALLOWED = 16;

    /// <summary>
    /// The minimal possible update rate for the XMX.
    /// </summary>
    public static readonly TimeSpan MinimalUpdateRate = TimeSpan.FromMilliseconds(100d);

    /// <summary>
    /// Clamps the rate from below. For example, a required rate of 50 ms becomes 100 ms, while 250
    /// ms is returned unchanged.
    /// </summary>
    public static TimeSpan GetDriverSupportedUpdateRate(IDataEntityController controller)
    {
        return controller.RequiredUpdateRate < MinimalUpdateRate
            ? MinimalUpdateRate
            : controller.RequiredUpdateRate;
    }

    public static IDriverConnectionConfiguration GetDriverConnectionConfiguration(XmxDevice xmxDevice)
    {
        switch (xmxDevice.ConnectionMode)
        {
            case ConnectionMode.HostNameOrIpAddress:
            {
                // The primary host is always first in the list. A second address is added only
                // when it is non-empty, so the list has one or two entries.
                List<string> ipAddresses = [xmxDevice.HostNameOrAddress];
                if (!string.IsNullOrEmpty(xmxDevice.HostNameOrAddress2))
                {
                    ipAddresses.Add(xmxDevice.HostNameOrAddress2);
                }

                return new ManualDriverConnectionConfiguration(ipAddresses);
            }
            case ConnectionMode.BonjourDiscovery:
                // Discovery mode looks the device up by its serial number instead of by address.
                return new DiscoveredDriverConnectionConfiguration(xmxDevice.SerialNumber);
            default:
                // Any connection mode other than the two handled above throws
                // ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException();
        }
    }
}
