using System.Collections.Concurrent;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;

public class MultiDeviceStatusObserver : IDisposable
{
    private readonly List<IDeviceStatusObserver> _deviceStatusObservers;
    private readonly ConcurrentDictionary<IConnectableDevice, IDeviceStates> _deviceStates = new();

    public event EventHandler<IConnectableDevice, EventArgs<IDeviceStates>> StatesUpdated;

    public MultiDeviceStatusObserver(IEnumerable<IDeviceStatusObserver> deviceStatusObservers)
    {
        _deviceStatusObservers = deviceStatusObservers.Where(o => o != null).ToList();
        foreach (IDeviceStatusObserver deviceStatusObserver in _deviceStatusObservers)
        {
            deviceStatusObserver.StatesUpdated += OnDeviceStatesUpdated;
        }
    }

    public void Start()
    {
        foreach (IDeviceStatusObserver deviceStatusObserver in _deviceStatusObservers)
        {
            deviceStatusObserver.Start();
        }
    }

    public bool AreAllActivationOperationStatusesValid()
    {
        return _deviceStatusObservers.All(o => _deviceStates.TryGetValue(o.Device, out IDeviceStates states) && states.ActivationOperationStatus == DeviceOperationStatus.Ok);
    }

    public Dictionary<IConnectableDevice, DeviceOperationStatus> GetAllDeviceStatus()
    {
        return _deviceStates.ToDictionary(s => s.Key, s => s.Value.ActivationOperationStatus);
    }

    public void Dispose()
    {
        foreach (IDeviceStatusObserver deviceStatusObserver in _deviceStatusObservers)
        {
            deviceStatusObserver.StatesUpdated -= OnDeviceStatesUpdated;
            deviceStatusObserver.Stop();
        }
    }

    private void OnDeviceStatesUpdated(IXnpDevice sender, EventArgs<IDeviceStates> args)
    {
        _deviceStates[sender] = args.Data;
        StatesUpdated?.Invoke(sender, args);
    }
}
