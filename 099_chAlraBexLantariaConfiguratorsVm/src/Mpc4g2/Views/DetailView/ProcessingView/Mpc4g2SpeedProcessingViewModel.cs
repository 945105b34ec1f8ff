using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2SpeedProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
    public Mpc4g2SpeedProcessingViewModel(Mpc4g2TachoChannel channel, IsNonEditableViewModelCreatorParameters parameters)
        : base(parameters.IsNonEditable)
    {
    }
}
