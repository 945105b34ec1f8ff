using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core;

public class DeviceDataInterfaceService : IDeviceDataInterfaceService
{
    public IDevicesDataInterface CreateDataInterface(IEnumerable<NetworkDeviceIdentifier> devices, bool handlesDevicesConfigurationConflicts, bool startDataInterfacesDrivers, bool incrementConfigurationRevision = true, bool getProtectionConfigurationOnly = false)
    {
        return DevicesDataInterfaceFactoryFactory.Instance.Create().CreateDataInterface(devices, handlesDevicesConfigurationConflicts, startDataInterfacesDrivers, incrementConfigurationRevision, getProtectionConfigurationOnly);
    }

    public IEnumerable<NetworkDeviceIdentifier> BuildNetworkDevices(IEnumerable<IConnectableDevice> devices)
    {
        return NetworkDeviceIdentifierHelper.BuildNetworkDevices(devices);
    }
}
