namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView.SplitView
{
    using System;

    using ch.AlraBex.Lantaria.Collections;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
    using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;

    public class Vm600Rack1USystemLayoutSplitViewModel : HardwareDeviceSplitViewModel
    {
        public Vm600Rack1USystemLayoutSplitViewModel(HardwareDevice device, SplitViewModelCreatorParameters splitViewModelCreatorParameters)
            : base(device, splitViewModelCreatorParameters?.SelectedDeviceChangedCallback, splitViewModelCreatorParameters?.DeviceStatuses)
        {
        }

        public Vm600Rack1USystemLayoutSplitViewModel(
            HardwareDevice device,
            Action<IConnectableDevice> selectedDeviceChangedCallback = null, 
            LantariaObservableCollection<DeviceViewStatus> deviceStatuses = null)
            : base(device, selectedDeviceChangedCallback, deviceStatuses)
        {
        }
    }
}
