using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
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
    public class Vm600Rack1USystemBusViewModel : Vm600Rack1USystemLayoutViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly IViewModelRegisterService _viewModelRegisterService;

        public IEnumerable<SystemBusUsage> Buses => Rack.SystemBusUsage?.Buses.Values ?? Enumerable.Empty<SystemBusUsage>();

        public bool AllowToMoveDevice { get; }

        public DelegateCommand<SystemBusUsage> OpenLineViewCommand { get; }

        public Vm600Rack1USystemBusViewModel(Vm600Rack1U vm600Rack1U,
            SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService, IDialogService dialogService,
            IViewModelRegisterService viewModelRegisterService)
            : base(vm600Rack1U, systemLayoutViewModelCreatorParameters, applicationEnvironmentService)
        {
            _dialogService = dialogService;
            _viewModelRegisterService = viewModelRegisterService;
            AllowToMoveDevice = systemLayoutViewModelCreatorParameters.AllowToMoveDevice;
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
