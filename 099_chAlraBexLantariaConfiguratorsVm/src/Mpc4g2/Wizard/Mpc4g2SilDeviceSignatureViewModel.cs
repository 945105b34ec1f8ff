using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard
{
    public class Mpc4g2SilDeviceSignatureViewModel : DeviceSignatureViewModel
    {
        public Mpc4g2SilDeviceSignatureViewModel(DeviceSignatureViewModelParameters parameters, IDialogService dialogService, IWaitIndicatorService waitIndicatorService)
        {
        }

        public override void HandleStatesUpdated(IDeviceStates deviceStatus)
        {
        }
    }
}
