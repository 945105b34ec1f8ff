using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters
{
    public class SelectionViewModelParameters : IViewModelCreatorParameters
    {
    }
}
