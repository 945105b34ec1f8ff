using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;

public abstract class DashboardDeviceStateProvider : IDashboardDeviceStateProvider
{
    private DashboardDeviceState _dashboardDeviceState;

    protected DashboardDeviceStateProvider(IDevice localDevice)
    {
        LocalDevice = localDevice;
    }

    public event EventHandler<IDashboardDeviceStateProvider, EventArgs<DashboardDeviceState>>? DashboardDeviceStateChanged;

    public IDevice LocalDevice { get; }

    public DashboardDeviceState DashboardDeviceState
    {
        get => _dashboardDeviceState;
        protected set
        {
            if (_dashboardDeviceState == value)
            {
                return;
            }

            _dashboardDeviceState = value;
            DashboardDeviceStateChanged?.Invoke(this, new EventArgs<DashboardDeviceState>(value));
        }
    }

    public abstract void Dispose();

    public abstract void UpdateConfiguration(LantariaConfiguration activeSystemConfiguration, IConfigurationSourceMetadata? configurationMetadata, bool systemIsMatching);

    public abstract void HandleConnectionStateChanged(ISubDataInterface subDataInterface);
}
