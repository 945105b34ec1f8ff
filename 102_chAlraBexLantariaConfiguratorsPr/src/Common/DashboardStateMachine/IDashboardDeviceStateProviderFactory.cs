using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;

public interface IDashboardDeviceStateProviderFactory
{
    bool IsApplicable(IDevice device);

    IDashboardDeviceStateProvider CreateDashboardDeviceStateProvider(DashboardStateMachine dashboardStateMachine, IDevice device, IDevicesDataInterface devicesDataInterface, ISystemConfigurationComparer systemConfigurationComparer);
}
