namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView.SplitView
{
    using System;

    using ch.AlraBex.Lantaria.Collections;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
    using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;

    /// <summary>
    /// The SplitView view model used for a <see cref="ch.AlraBex.Lantaria.Common.Configuration.Hardware.Vm600Rack6U" /> in the SystemTree.
    /// </summary>
    public class Vm600Rack6USystemLayoutSplitViewModel : HardwareDeviceSplitViewModel
    {
        #region Constructors

        /// <inheritdoc />
        public Vm600Rack6USystemLayoutSplitViewModel(HardwareDevice device, SplitViewModelCreatorParameters splitViewModelCreatorParameters)
            : base(device, splitViewModelCreatorParameters?.SelectedDeviceChangedCallback, splitViewModelCreatorParameters?.DeviceStatuses)
        {
        }

        /// <inheritdoc />
        public Vm600Rack6USystemLayoutSplitViewModel(
            HardwareDevice device,
            Action<IConnectableDevice> selectedDeviceChangedCallback = null, 
            LantariaObservableCollection<DeviceViewStatus> deviceStatuses = null)
            : base(device, selectedDeviceChangedCallback, deviceStatuses)
        {
        }

        #endregion
    }
}
