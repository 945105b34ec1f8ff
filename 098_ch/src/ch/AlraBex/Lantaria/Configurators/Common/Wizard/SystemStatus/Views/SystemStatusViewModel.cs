using System.Collections.Concurrent;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;

public abstract class SystemStatusViewModel : LantariaViewModel
{
    private readonly ConcurrentDictionary<IConnectableDevice, DeviceOperationStatus> _deviceOperationStatuses = new();

    public SystemStatusViewModelParameters Parameters { get; }

    public IReadOnlyDictionary<IConnectableDevice, DeviceOperationStatus> DeviceOperationStatuses => _deviceOperationStatuses;

    protected SystemStatusViewModel(SystemStatusViewModelParameters parameters)
    {
        Parameters = parameters;
    }

    public virtual void HandleStatesUpdated(IConnectableDevice device, EventArgs<DeviceOperationStatus> args)
    {
        _deviceOperationStatuses[device] = args.Data;
        RaisePropertyChanged(nameof(DeviceOperationStatuses));
    }
}
