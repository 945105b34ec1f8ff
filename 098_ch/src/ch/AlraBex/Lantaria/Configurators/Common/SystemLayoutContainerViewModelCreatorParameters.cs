using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    public class SystemLayoutContainerViewModelCreatorParameters : IViewModelCreatorParameters
    {
    }
}
