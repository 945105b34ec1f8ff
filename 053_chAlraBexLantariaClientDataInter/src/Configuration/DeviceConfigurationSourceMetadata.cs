/*
 * Carries the metadata for each device gathered during a device configuration read; it is handed
 * back with the configuration.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration
{
    public class DeviceConfigurationSourceMetadata : IConfigurationSourceMetadata
    {
        public IEnumerable<DeviceMetadata> DeviceMetadata { get; set; }
    }
}
