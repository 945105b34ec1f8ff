using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;

/// <summary>
/// Observes one device: the subclass starts and stops its notifications and gives the device's
/// states, which are raised on every update; once stopped, the inactive states are raised.
/// </summary>
public abstract class DeviceStatusObserver : IDeviceStatusObserver
{
    public event EventHandler<IXnpDevice, EventArgs<IDeviceStates>> StatesUpdated;

    public IXnpDevice Device { get; }

    protected DeviceStatusObserver(IXnpDevice device)
    {
        Device = device;
    }

    public void Start()
    {
        StartNotifications();
        HandleDeviceStatesUpdated();
    }

    public void Stop()
    {
        StopNotifications();
        StatesUpdated?.Invoke(Device, new EventArgs<IDeviceStates>(GetInactiveDeviceStates()));
    }

    protected abstract IDeviceStates GetDeviceStates();

    protected abstract IDeviceStates GetInactiveDeviceStates();

    protected abstract void StartNotifications();

    protected abstract void StopNotifications();

    protected void HandleDeviceStatesUpdated()
    {
        StatesUpdated?.Invoke(Device, new EventArgs<IDeviceStates>(GetDeviceStates()));
    }
}
