using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;

public interface IDashboardDeviceStateProvider : IDisposable
{
    event EventHandler<IDashboardDeviceStateProvider, EventArgs<DashboardDeviceState>> DashboardDeviceStateChanged;

    IDevice LocalDevice { get; }

    DashboardDeviceState DashboardDeviceState { get; }

    void UpdateConfiguration(LantariaConfiguration activeSystemConfiguration, IConfigurationSourceMetadata? configurationMetadata, bool systemIsMatching);

    void HandleConnectionStateChanged(ISubDataInterface subDataInterface);
}
