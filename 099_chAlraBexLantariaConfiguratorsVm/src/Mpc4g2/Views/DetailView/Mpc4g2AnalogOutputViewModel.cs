using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
    public class Mpc4g2AnalogOutputViewModel : LantariaViewModel
    {
        public Mpc4g2AnalogOutputViewModel(Mpc4g2AnalogOutput analogOutput)
        {
        }
    }
}
