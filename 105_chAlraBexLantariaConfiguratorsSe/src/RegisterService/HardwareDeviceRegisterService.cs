/*
 * Holds two lookup tables of hardware descriptions, one keyed by system type and one by device
 * type, filled through the register methods and queried by key, by parent system or by
 * configuration node type. Registering the same hardware type again replaces the earlier entry.
 * The GetAll methods return array snapshots, while GetDevicesFromSystem returns a lazy query over
 * the live table.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.RegisterService;

public class HardwareDeviceRegisterService : IHardwareDeviceRegisterService
{
    private readonly Dictionary<SystemType, HardwareDeviceInformation<SystemType>> _systemInformations =
        new Dictionary<SystemType, HardwareDeviceInformation<SystemType>>();

    private readonly Dictionary<DeviceType, HardwareDeviceInformation<DeviceType>> _deviceInformations =
        new Dictionary<DeviceType, HardwareDeviceInformation<DeviceType>>();

    public void RegisterDeviceType(HardwareDeviceInformation<DeviceType> deviceInformation)
    {
        // The indexer overwrites instead of throwing on a duplicate key, so the last registration
        // for a device type wins.
        _deviceInformations[deviceInformation.HardwareType] = deviceInformation;
    }

    public void RegisterSystemType(HardwareDeviceInformation<SystemType> systemInformation)
    {
        _systemInformations[systemInformation.HardwareType] = systemInformation;
    }

    public bool TryGetDeviceInformation(DeviceType identifier,
        out HardwareDeviceInformation<DeviceType> deviceInformation)
    {
        // On a miss, false is returned and the out value is the type's default.
        return _deviceInformations.TryGetValue(identifier, out deviceInformation);
    }

    public bool TryGetSystemInformation(SystemType identifier,
        out HardwareDeviceInformation<SystemType> systemInformation)
    {
        return _systemInformations.TryGetValue(identifier, out systemInformation);
    }

    public IEnumerable<HardwareDeviceInformation<DeviceType>> GetDevicesFromSystem(SystemType systemIdentifier)
    {
        // A device matches every system listed in its ParentIdentifier, so one device can be
        // returned for several systems; the filter runs only when the result is enumerated.
        return _deviceInformations.Values.Where(ge => ge.ParentIdentifier.Contains(systemIdentifier));
    }

    public IEnumerable<HardwareDeviceInformation<DeviceType>> GetAllDevices()
    {
        return _deviceInformations.Values.ToArray();
    }

    public IEnumerable<HardwareDeviceInformation<SystemType>> GetAllSystems()
    {
        return _systemInformations.Values.ToArray();
    }

    public bool IsDeviceTypeRegistered(ConfigurationNodeType configurationNodeType)
    {
        // Linear scan over all device entries; true when any entry has an equal configuration node
        // type.
        return _deviceInformations.Values.Any(d => d.ConfigurationNodeType.Equals(configurationNodeType));
    }
}
