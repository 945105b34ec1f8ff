/*
 * Derives driver settings from configuration: it raises a controller's requested update rate to at
 * least 100 ms, and turns an XMC card's connection mode into either a manual list of addresses or
 * a discovery lookup by serial number.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public static class XmcDeviceDriverHelper
    {
        public const int MAX_CHANNELS_ALLOWED = 16;
        public static readonly TimeSpan MinimalUpdateRate = TimeSpan.FromMilliseconds(100d);

        /// <summary>
        /// Example: a requested 50 ms gives 100 ms, while 250 ms is kept.
        /// </summary>
        public static TimeSpan GetDriverSupportedUpdateRate(IDataEntityController controller) =>
            controller.RequiredUpdateRate < MinimalUpdateRate ? MinimalUpdateRate : controller.RequiredUpdateRate;

        public static IDriverConnectionConfiguration GetDriverConnectionConfiguration(IXmcCard xmcCard)
        {
            switch (xmcCard.ConnectionMode)
            {
                case ConnectionMode.HostNameOrIpAddress:
                    // The first address is added even if empty; the second only when it has text.
                    var hostNameOrAddresses = new List<string> { xmcCard.HostNameOrAddress };

                    if (!String.IsNullOrEmpty(xmcCard.HostNameOrAddress2))
                    {
                        hostNameOrAddresses.Add(xmcCard.HostNameOrAddress2);
                    }
                    return new ManualDriverConnectionConfiguration(hostNameOrAddresses);
                case ConnectionMode.BonjourDiscovery:
                    // The cast throws if the card does not also implement
                    // IVm600RackCompatibleCard.
                    return new DiscoveredDriverConnectionConfiguration(((IVm600RackCompatibleCard) xmcCard).SerialNumber);
                default:
                    // Any other mode value throws.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
