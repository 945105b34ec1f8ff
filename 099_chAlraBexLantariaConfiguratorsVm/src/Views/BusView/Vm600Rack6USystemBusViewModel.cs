using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView
{
    public class Vm600Rack6USystemBusViewModel : Vm600Rack6USystemLayoutViewModel
    {
        public Vm600Rack6USystemBusViewModel(Vm600Rack6U vm600Rack6U,
            SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService, IDialogService dialogService,
            IHardwareDeviceRegisterService hardwareDeviceRegisterService, IViewModelRegisterService viewModelRegisterService)
            : base(vm600Rack6U, systemLayoutViewModelCreatorParameters, applicationEnvironmentService, dialogService, hardwareDeviceRegisterService)
        {
        }
    }
}
