using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView
{
    public class Vm600Rack6USystemBusViewModel : Vm600Rack6USystemLayoutViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly IViewModelRegisterService _viewModelRegisterService;

        public IEnumerable<SystemBusUsage> Buses => Rack.SystemBusUsage?.Buses.Values ?? Enumerable.Empty<SystemBusUsage>();

        public DelegateCommand<SystemBusUsage> OpenLineViewCommand { get; }

        public Vm600Rack6USystemBusViewModel(Vm600Rack6U vm600Rack6U,
            SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService, IDialogService dialogService,
            IHardwareDeviceRegisterService hardwareDeviceRegisterService, IViewModelRegisterService viewModelRegisterService)
            : base(vm600Rack6U, systemLayoutViewModelCreatorParameters, applicationEnvironmentService, dialogService, hardwareDeviceRegisterService)
        {
            _dialogService = dialogService;
            _viewModelRegisterService = viewModelRegisterService;
            OpenLineViewCommand = new DelegateCommand<SystemBusUsage>(OpenLineView);
        }

        private void OpenLineView(SystemBusUsage systemBusUsage)
        {
            if (_viewModelRegisterService.GetViewModel(ViewContextProvider.LineView, systemBusUsage, new LineViewModelCreatorParameter(!AllowToMoveDevice)) is ICustomDialogViewModel lineViewModel)
            {
                _dialogService.ShowCustomDialog(lineViewModel);
            }
        }
    }
}
