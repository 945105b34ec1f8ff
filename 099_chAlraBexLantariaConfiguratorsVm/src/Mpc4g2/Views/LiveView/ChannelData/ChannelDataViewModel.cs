using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.ChannelData
{
    public class ChannelDataViewModel : LantariaViewModel
    {
        public Mpc4g2Channel Channel
        {
            get => GetValue<Mpc4g2Channel>();
            set => SetValue(value);
        }

        public DevicesDataInterface DevicesDataInterface
        {
            get => GetValue<DevicesDataInterface>();
            set => SetValue(value);
        }
    }
}
