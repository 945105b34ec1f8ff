using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.SystemStatus
{
    /// <summary>
    /// The system status page of a VM600 rack: the rack's split view, given by the subclass, and the
    /// status of its device views it shares with that split view.
    /// </summary>
    public abstract class Vm600SystemStatusViewModel : SystemStatusViewModel
    {
        protected Vm600SystemStatusViewModel(SystemStatusViewModelParameters parameters)
            : base(parameters)
        {
            DeviceViewStatuses = new LantariaObservableCollection<DeviceViewStatus>();
        }

        public LantariaObservableCollection<DeviceViewStatus> DeviceViewStatuses { get; }

        public HardwareDeviceSplitViewModel SplitViewModel
        {
            get => GetValue<HardwareDeviceSplitViewModel>();
            protected set => SetValue(value);
        }
    }
}
