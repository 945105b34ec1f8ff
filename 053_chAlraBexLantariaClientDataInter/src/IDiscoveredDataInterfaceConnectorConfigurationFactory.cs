using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for a factory that will create discovered connector configurations for a given type of devices.
    /// </summary>
    public interface IDiscoveredDataInterfaceConnectorConfigurationFactory
    {
        /// <summary>
        /// Indicates if the factory supports a specified device type.
        /// </summary>
        /// <param name="deviceTypeInformation">The type of device for which to check support.</param>
        /// <returns>True if the requested device is supported by the factory, false otherwise.</returns>
        Boolean IsSupported(DeviceTypeInformation deviceTypeInformation);

        /// <summary>
        /// Creates a configuration that corresponds to a discovered device.
        /// </summary>
        /// <param name="discoveredDeviceIdentifier">The identifier of the discovered device.</param>
        /// <returns>The created configuration.</returns>
        IDiscoveredDataInterfaceConnectorConfiguration CreateDiscoveredDataInterfaceConnectorConfiguration(DiscoveredDeviceIdentifier discoveredDeviceIdentifier);
    }
}
