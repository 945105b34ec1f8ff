using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemSignature;
using ServiceProvider = ch.AlraBex.Lantaria.Common.Windows.Service.PrismServiceProvider;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views
{
    public class SystemSignatureStatusViewModel : LantariaWizardPageViewModel<SystemSignatureInformation>
    {
        public SystemSignatureStatusViewModel(LantariaWizardViewModel<SystemSignatureInformation> parentViewModel) : base(parentViewModel)
        {
            Title = SystemStatus_Title;
            ShowBack = false;
            EnforceShowBack = false;
            AllowFinish = true;
            var viewModelRegisterService = ServiceProvider.Instance.GetService<IViewModelRegisterService>();
            DeviceSignatureViewModels = parentViewModel.ModelToFill.DeviceConfigurations?
                .Select(pair => viewModelRegisterService.GetViewModel(
                    ViewContextProvider.DeviceSignatureView,
                    pair.Key,
                    new DeviceSignatureViewModelParameters(pair.Key, pair.Value)))
                .OfType<DeviceSignatureViewModel>().ToList()
                ?? new List<DeviceSignatureViewModel>();
        }

        public IReadOnlyList<DeviceSignatureViewModel> DeviceSignatureViewModels { get; }
    }
}
