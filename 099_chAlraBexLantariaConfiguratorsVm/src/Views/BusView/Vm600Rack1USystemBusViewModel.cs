using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView
{
    public class Vm600Rack1USystemBusViewModel : Vm600Rack1USystemLayoutViewModel
    {
        public Vm600Rack1USystemBusViewModel(Vm600Rack1U vm600Rack1U,
            SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService, IDialogService dialogService,
            IViewModelRegisterService viewModelRegisterService)
            : base(vm600Rack1U, systemLayoutViewModelCreatorParameters, applicationEnvironmentService)
        {
        }
    }
}
