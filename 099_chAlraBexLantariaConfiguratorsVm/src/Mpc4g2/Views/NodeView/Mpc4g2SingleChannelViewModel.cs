using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView
{
    public class Mpc4g2SingleChannelViewModel : SlotViewModel
    {
        public Mpc4g2SingleChannelViewModel(Mpc4g2SingleChannel singleChannel, IConfigurationCopyPasteService configurationCopyPasteService)
        {
        }
    }
}
