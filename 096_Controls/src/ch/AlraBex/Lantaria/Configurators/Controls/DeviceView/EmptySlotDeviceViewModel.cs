using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Controls.DeviceView
{
    public class EmptySlotDeviceViewModel : DeviceViewModel
    {
        public EmptySlotDeviceViewModel(ISlot slot, DeviceViewModelCreatorParameters deviceViewModelCreatorParameters)
            : base(slot, deviceViewModelCreatorParameters)
        {
        }
    }
}
