/*
 * Declares a register of hardware device and system information keyed by DeviceType and
 * SystemType, with registration, try-pattern lookups, listing of all entries, and listing of the
 * devices for one system.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;

public interface IHardwareDeviceRegisterService
{
    void RegisterDeviceType(HardwareDeviceInformation<DeviceType> deviceInformation);

    void RegisterSystemType(HardwareDeviceInformation<SystemType> systemInformation);

    bool TryGetDeviceInformation(DeviceType identifier, out HardwareDeviceInformation<DeviceType> deviceInformation);

    bool TryGetSystemInformation(SystemType identifier, out HardwareDeviceInformation<SystemType> systemInformation);

    IEnumerable<HardwareDeviceInformation<DeviceType>> GetDevicesFromSystem(SystemType systemIdentifier);

    IEnumerable<HardwareDeviceInformation<DeviceType>> GetAllDevices();

    IEnumerable<HardwareDeviceInformation<SystemType>> GetAllSystems();

    /// <summary>
    /// Takes a ConfigurationNodeType rather than a DeviceType, unlike the lookups above.
    /// </summary>
    bool IsDeviceTypeRegistered(ConfigurationNodeType configurationNodeType);
}
