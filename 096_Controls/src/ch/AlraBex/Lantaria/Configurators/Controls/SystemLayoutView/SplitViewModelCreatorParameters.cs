using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView
{
    public class SplitViewModelCreatorParameters : IViewModelCreatorParameters
    {
        public SplitViewModelCreatorParameters(Action<IConnectableDevice> selectedDeviceChangedCallback = null, LantariaObservableCollection<DeviceViewStatus> deviceStatuses = null)
        {
            SelectedDeviceChangedCallback = selectedDeviceChangedCallback;
            DeviceStatuses = deviceStatuses;
        }

        public Action<IConnectableDevice> SelectedDeviceChangedCallback { get; }

        public LantariaObservableCollection<DeviceViewStatus> DeviceStatuses { get; }
    }
}
