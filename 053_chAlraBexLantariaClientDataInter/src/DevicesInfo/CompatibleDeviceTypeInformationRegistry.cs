using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    public class CompatibleDeviceTypeInformationRegistry
    {
        public static readonly CompatibleDeviceTypeInformationRegistry Instance = new CompatibleDeviceTypeInformationRegistry();

        private readonly object _lock = new object();
        private readonly List<DeviceTypeInformation> _compatibleDeviceTypes = new List<DeviceTypeInformation>();

        private CompatibleDeviceTypeInformationRegistry()
        {
        }

        public void RegisterCompatibleDeviceTypeInformation(DeviceTypeInformation deviceTypeInformation)
        {
            lock (_lock)
            {
                if (!_compatibleDeviceTypes.Contains(deviceTypeInformation))
                {
                    _compatibleDeviceTypes.Add(deviceTypeInformation);
                }
            }
        }
    }
}
