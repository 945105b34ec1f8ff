using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

/// <summary>
///     Allows to create standard device data interface
/// </summary>
public interface IDeviceDataInterfaceService
{
    /// <summary>
    ///     Creates a device data interface
    /// </summary>
    /// <param name="devices">The devices linked to the created data interface</param>
    /// <param name="handlesDevicesConfigurationConflicts">Indicates if the device configuration conflict must be handled</param>
    /// <param name="startDataInterfacesDrivers">Indicated if the driver must be started</param>
    /// <param name="incrementConfigurationRevision">Indicates if the configuration revision must be incremented</param>
    /// <param name="getProtectionConfigurationOnly">Indicates if only the protection configuration must be retrieved</param>
    IDevicesDataInterface CreateDataInterface(IEnumerable<NetworkDeviceIdentifier> devices, bool handlesDevicesConfigurationConflicts, bool startDataInterfacesDrivers, bool incrementConfigurationRevision = true,
        bool getProtectionConfigurationOnly = false);

    /// <summary>
    ///     Build the networkDeviceInfos from the given devices
    /// </summary>
    /// <param name="devices">The devices</param>
    /// <returns>The network device information associated with the given devices</returns>
    IEnumerable<NetworkDeviceIdentifier> BuildNetworkDevices(IEnumerable<IConnectableDevice> devices);
}
