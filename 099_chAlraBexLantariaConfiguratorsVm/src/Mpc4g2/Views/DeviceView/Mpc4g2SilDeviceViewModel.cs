using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DeviceView
{
    public class Mpc4g2SilDeviceViewModel : DeviceViewModel
    {
        public Mpc4g2SilDeviceViewModel(ISlot slot, DeviceViewModelCreatorParameters deviceViewModelCreatorParameters)
            : base(slot, deviceViewModelCreatorParameters)
        {
        }
    }
}
