/*
 * Holds the device selection settings: devices found by discovery, manually given devices, and a
 * flag for using discovery; new contexts start in discovery mode with an empty manual list.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    public class DeviceSelectionContext
    {
        public IEnumerable<DiscoveredDeviceIdentifier> DiscoveredDevices
        {
            get;
            set;
        }

        public bool IsUsingDiscovery
        {
            get;
            set;
        }

        public IEnumerable<ManualDeviceIdentifier> ManuallySpecifiedDevices
        {
            get;
            set;
        }

        /// <summary>
        /// DiscoveredDevices is not set here, so it stays null until assigned.
        /// </summary>
        public DeviceSelectionContext() 
        {
            IsUsingDiscovery = true;
            ManuallySpecifiedDevices = Enumerable.Empty<ManualDeviceIdentifier>();
        }
    }
}
