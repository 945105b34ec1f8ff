using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView
{
    /// <summary>
    /// The split view model of a hardware device in the system tree: the device, the status of its
    /// device views and the device selected in it, reported to the creator's callback.
    /// </summary>
    public abstract class HardwareDeviceSplitViewModel : LantariaViewModel
    {
        private readonly Action<IConnectableDevice> _selectedDeviceChangedCallback;

        protected HardwareDeviceSplitViewModel(HardwareDevice device, Action<IConnectableDevice> selectedDeviceChangedCallback = null, LantariaObservableCollection<DeviceViewStatus> deviceStatuses = null)
        {
            Device = device;
            _selectedDeviceChangedCallback = selectedDeviceChangedCallback;
            DeviceStatuses = deviceStatuses ?? new LantariaObservableCollection<DeviceViewStatus>();
        }

        public HardwareDevice Device { get; }

        public LantariaObservableCollection<DeviceViewStatus> DeviceStatuses { get; }

        public IConnectableDevice SelectedDevice
        {
            get => GetValue<IConnectableDevice>();
            set
            {
                SetValue(value);
                _selectedDeviceChangedCallback?.Invoke(value);
            }
        }
    }
}
