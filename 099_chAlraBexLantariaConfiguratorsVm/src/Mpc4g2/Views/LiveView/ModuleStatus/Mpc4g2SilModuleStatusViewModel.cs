using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.ModuleStatus
{
    public class Mpc4g2SilModuleStatusViewModel : LantariaViewModel
    {
        public DevicesDataInterface DevicesDataInterface
        {
            get => GetValue<DevicesDataInterface>();
            set => SetValue(value);
        }

        public Mpc4g2SilDevice SilDevice
        {
            get => GetValue<Mpc4g2SilDevice>();
            set => SetValue(value);
        }

        public Mpc4g2LiveViewStates States
        {
            get => GetValue<Mpc4g2LiveViewStates>();
            set => SetValue(value);
        }

        public Mpc4g2SilLiveViewStatus Status
        {
            get => GetValue<Mpc4g2SilLiveViewStatus>();
            set => SetValue(value);
        }
    }
}
