using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.DeviceView
{
    public class DeviceViewModelCreatorParameters : IViewModelCreatorParameters
    {
        public DeviceViewModelCreatorParameters(SystemLayoutViewType viewType)
        {
            ViewType = viewType;
        }

        public SystemLayoutViewType ViewType { get; }
    }
}
