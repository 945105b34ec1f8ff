using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;

public class DashboardStateMachine : IDisposable
{
    private readonly IEnumerable<IDashboardDeviceStateProviderFactory> _dashboardDeviceStateProviderFactories;
    private readonly IDevicesDataInterface _devicesDataInterface;
    private readonly ISystemConfigurationComparer _systemConfigurationComparer;
    private readonly List<IDashboardDeviceStateProvider> _dashboardDeviceStateProviders = new();
    private readonly object _lockObject = new();

    public DashboardStateMachine(IEnumerable<IDashboardDeviceStateProviderFactory> dashboardDeviceStateProviderFactories, IDevicesDataInterface devicesDataInterface, ISystemConfigurationComparer systemConfigurationComparer)
    {
        _dashboardDeviceStateProviderFactories = dashboardDeviceStateProviderFactories;
        _devicesDataInterface = devicesDataInterface;
        _systemConfigurationComparer = systemConfigurationComparer;
        _devicesDataInterface.SubObjectConnectionStateChanged += OnSubObjectConnectionStateChanged;
    }

    public event EventHandler<DashboardStateMachine, EventArgs<IDevice, DashboardDeviceState>>? DashboardDeviceStateChanged;

    public IEnumerable<IDashboardDeviceStateProvider> DashboardDeviceStateProviders
    {
        get
        {
            lock (_lockObject)
            {
                return _dashboardDeviceStateProviders.ToList();
            }
        }
    }

    public void SetSystem(HardwareDevice? hardwareDevice)
    {
        ClearDashboardDeviceStateProviders();

        if (hardwareDevice == null)
        {
            return;
        }

        foreach (IDevice device in hardwareDevice.Devices)
        {
            IDashboardDeviceStateProviderFactory? factory = _dashboardDeviceStateProviderFactories.FirstOrDefault(f => f.IsApplicable(device));

            if (factory == null)
            {
                continue;
            }

            IDashboardDeviceStateProvider provider = factory.CreateDashboardDeviceStateProvider(this, device, _devicesDataInterface, _systemConfigurationComparer);
            provider.DashboardDeviceStateChanged += OnDashboardDeviceStateChanged;

            lock (_lockObject)
            {
                _dashboardDeviceStateProviders.Add(provider);
            }
        }
    }

    public void UpdateConfiguration(LantariaConfiguration activeSystemConfiguration, IConfigurationSourceMetadata? configurationMetadata, bool systemIsMatching)
    {
        foreach (IDashboardDeviceStateProvider provider in DashboardDeviceStateProviders)
        {
            provider.UpdateConfiguration(activeSystemConfiguration, configurationMetadata, systemIsMatching);
        }
    }

    public void Dispose()
    {
        _devicesDataInterface.SubObjectConnectionStateChanged -= OnSubObjectConnectionStateChanged;
        ClearDashboardDeviceStateProviders();
    }

    private void ClearDashboardDeviceStateProviders()
    {
        List<IDashboardDeviceStateProvider> providers;

        lock (_lockObject)
        {
            providers = _dashboardDeviceStateProviders.ToList();
            _dashboardDeviceStateProviders.Clear();
        }

        foreach (IDashboardDeviceStateProvider provider in providers)
        {
            provider.DashboardDeviceStateChanged -= OnDashboardDeviceStateChanged;
            provider.Dispose();
        }
    }

    private void OnSubObjectConnectionStateChanged(IDataInterface sender, EventArgs<ISubDataInterface, ConnectedObjectConnectionState> args)
    {
        foreach (IDashboardDeviceStateProvider provider in DashboardDeviceStateProviders)
        {
            provider.HandleConnectionStateChanged(args.Data);
        }
    }

    private void OnDashboardDeviceStateChanged(IDashboardDeviceStateProvider sender, EventArgs<DashboardDeviceState> args)
    {
        DashboardDeviceStateChanged?.Invoke(this, new EventArgs<IDevice, DashboardDeviceState>(sender.LocalDevice, args.Data));
    }
}
