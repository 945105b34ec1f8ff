/*
 * Derives a dashboard state for a CPU device from its sub data interface, the active system
 * configuration and that configuration's source metadata. The constructor computes an initial
 * state. UpdateConfiguration stores new configuration inputs, and HandleConnectionStateChanged
 * reacts only to this device's own sub data interface. Both recompute under a shared lock and
 * publish the result to DashboardDeviceState afterwards. GetDashboardDeviceState walks a fixed
 * sequence of checks where the first match wins, from Disabled and Missing through connection and
 * read status to Obsolete, RestartRequired or Uptodate.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Vm600.Cpu.DashboardStateMachine;

internal class Vm600CcCpuDashboardDeviceStateProvider : DashboardDeviceStateProvider
{
    #region Fields

    private readonly IDeviceSubDataInterface _deviceSubDataInterface;
    private readonly ISystemConfigurationComparer _systemConfigurationComparer;
    /// <summary>
    /// Guards the configuration fields and the state computation, so that UpdateConfiguration and
    /// HandleConnectionStateChanged don't interleave writes with reads.
    /// </summary>
    private readonly object _lockObject = new();
    private LantariaConfiguration? _activeSystemConfiguration;
    private DeviceConfigurationSourceMetadata? _deviceConfigurationSourceMetadata;
    private readonly IDevicesDataInterface _devicesDataInterface;
    private bool _systemIsMatching;

    #endregion


    #region Constructors

    public Vm600CcCpuDashboardDeviceStateProvider(IDevice localDevice, IDevicesDataInterface devicesDataInterface, IDeviceSubDataInterface? deviceSubDataInterface, ISystemConfigurationComparer systemConfigurationComparer)
        : base(localDevice)
    {
        _devicesDataInterface = devicesDataInterface;
        _deviceSubDataInterface = deviceSubDataInterface;
        _systemConfigurationComparer = systemConfigurationComparer;
        // Before UpdateConfiguration runs, the configuration fields are null, so the initial state
        // can only be Disabled, Missing, NotCompatible, Loading or Disconnected.
        DashboardDeviceState = GetDashboardDeviceState();
    }
    #endregion


    #region Methods

    public override void Dispose()
    {
        // Nothing to dispose
    }

    public override void UpdateConfiguration(LantariaConfiguration activeSystemConfiguration, IConfigurationSourceMetadata? configurationMetadata, bool systemIsMatching)
    {
        DashboardDeviceState value;

        lock (_lockObject)
        {
            _activeSystemConfiguration = activeSystemConfiguration;
            // The cast throws if the metadata is some other IConfigurationSourceMetadata; null
            // passes through and later yields Disconnected.
            _deviceConfigurationSourceMetadata = (DeviceConfigurationSourceMetadata?)configurationMetadata;
            _systemIsMatching = systemIsMatching;

            value = GetDashboardDeviceState();
        }

        // The property is assigned after the lock is released, using the value computed inside it.
        DashboardDeviceState = value;
    }

    public override void HandleConnectionStateChanged(ISubDataInterface subDataInterface)
    {
        // Connection changes of other devices' sub data interfaces are ignored.
        if (Equals(_deviceSubDataInterface, subDataInterface))
        {
            DashboardDeviceState value;

            lock (_lockObject)
            {
                value = GetDashboardDeviceState();
            }

            DashboardDeviceState = value;
        }
    }

    private DashboardDeviceState GetDashboardDeviceState()
    {
        if ((LocalDevice != null) && (!LocalDevice.IsActive))
        {
            return DashboardDeviceState.Disabled;
        }

        if (_deviceSubDataInterface == null)
        {
            return DashboardDeviceState.Missing;
        }

        // Unknown and protection-only firmware compatibility are reported before any read or
        // connection status is considered.
        switch (_deviceSubDataInterface.FirmwareCompatibilityStatus)
        {
            case CompatibilityResult.Unknown:
            case CompatibilityResult.OnlyProtectionCompatible:
            {
                return DashboardDeviceState.NotCompatible;
            }
        }

        if (_deviceSubDataInterface.ConfigurationReadStatus == ConfigurationReadStatus.Reading)
        {
            return DashboardDeviceState.Loading;
        }

        // NotRead counts as disconnected even while the connection is up.
        if (!_deviceSubDataInterface.IsConnected || (_deviceSubDataInterface.ConfigurationReadStatus == ConfigurationReadStatus.NotRead))
        {
            return DashboardDeviceState.Disconnected;
        }

        if ((_activeSystemConfiguration == null) || (_deviceConfigurationSourceMetadata == null))
        {
            return DashboardDeviceState.Disconnected;
        }

        // SingleOrDefault throws if the metadata lists this device twice; a missing entry is
        // tolerated here and becomes Obsolete further down.
        DeviceMetadata? systemDeviceMetadata = _deviceConfigurationSourceMetadata.DeviceMetadata.SingleOrDefault(d => Equals(LocalDevice.Id, d.Device.Id));

        if ((systemDeviceMetadata != null) && !systemDeviceMetadata.IsConfigured)
        {
            return DashboardDeviceState.NotConfigured;
        }

        // Any other read status that passed the earlier checks also maps to Disconnected.
        if (_deviceSubDataInterface.ConfigurationReadStatus != ConfigurationReadStatus.ReadFromRemoteDevice)
        {
            return DashboardDeviceState.Disconnected;
        }


        // With zero or two or more hardware devices in the active system, the state is Obsolete
        // regardless of the metadata.
        if (_activeSystemConfiguration.HardwareDevices.Count != 1)
        {
            // We prefer to consider a CPU not showing up as the only device in the active system as obsolete
            // here since there might some inconsistencies e.g. if CPU module has been removed from the backplane
            return DashboardDeviceState.Obsolete;
        }

        HardwareDevice? hardwareDevice = _activeSystemConfiguration.HardwareDevices.SingleOrDefault(s => s.Devices.Any(d => Equals(d.Id, LocalDevice.Id)));

        // The state is also Obsolete when this device has no metadata entry or the single hardware
        // device doesn't contain its id.
        if ((systemDeviceMetadata == null) || (hardwareDevice == null))
        {
            return DashboardDeviceState.Obsolete;
        }

        // Only the sub-connected object with the latest activation time counts as current. If
        // another object was activated later than this one, the times differ and a restart is
        // required. First throws if the collection is empty.
        if (_devicesDataInterface.SubConnectedObjects.OrderByDescending(o => o.ActivationDateTime).First().ActivationDateTime != _deviceSubDataInterface.ActivationDateTime)
        {
            return DashboardDeviceState.RestartRequired;
        }

        // When system is matching, comparison is already done earlier when we send the status! So,
        //   don't compare again, since every comparison constitutes a configuration copy!
        if (!_systemIsMatching)
        {
            // Outdated serialization or a comparer mismatch means Obsolete; otherwise the
            // configurations agree but the system isn't flagged as matching, so RestartRequired is
            // returned.
            if (!systemDeviceMetadata.IsDeviceSerializationUpToDate || !_systemConfigurationComparer.CompareConfiguration(LocalDevice, hardwareDevice))
            {
                return DashboardDeviceState.Obsolete;
            }

            return DashboardDeviceState.RestartRequired;
        }

        // Reached only when the caller reported the system as matching and every check above
        // passed.
        return DashboardDeviceState.Uptodate;
    }
    #endregion
}
