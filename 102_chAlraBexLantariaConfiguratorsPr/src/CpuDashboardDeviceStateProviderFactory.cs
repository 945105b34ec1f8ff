/*
 * Picks the dashboard state provider for CPU devices. IsApplicable accepts only CpuDevice
 * instances. CreateDashboardDeviceStateProvider looks up the sub-connected object whose
 * connector's local device is the given device and passes it to a new
 * Vm600CcCpuDashboardDeviceStateProvider.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Vm600.Cpu.DashboardStateMachine;

public class CpuDashboardDeviceStateProviderFactory : IDashboardDeviceStateProviderFactory
{
    #region Methods

    public bool IsApplicable(IDevice device)
    {
        return device is CpuDevice;
    }

    public IDashboardDeviceStateProvider CreateDashboardDeviceStateProvider(global::ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine.DashboardStateMachine dashboardStateMachine, IDevice device, IDevicesDataInterface devicesDataInterface, ISystemConfigurationComparer systemConfigurationComparer)
    {
        // SingleOrDefault throws if more than one sub-connected object has this device as local
        // device; if there is none it yields null, which the provider reports as Missing.
        var deviceSubDataInterface = devicesDataInterface.SubConnectedObjects.SingleOrDefault(sco => Equals(device, sco.ConnectorConfiguration.LocalDevice));

        return new Vm600CcCpuDashboardDeviceStateProvider(device, devicesDataInterface, deviceSubDataInterface, systemConfigurationComparer);
    }
    #endregion
}
