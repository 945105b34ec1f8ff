using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard
{
    public class Mpc4g2SilDeviceSignatureViewModel : DeviceSignatureViewModel
    {
        public ISignableDevice Device { get; }

        public int ConfigurationId { get; }

        public ConfigurationXmlViewModel ConfigurationXmlViewModel { get; }

        public DeviceOperationStatus SignatureOperationStatus
        {
            get => GetValue<DeviceOperationStatus>();
            private set => SetValue(value);
        }

        public Mpc4g2SilDeviceSignatureViewModel(DeviceSignatureViewModelParameters parameters, IDialogService dialogService, IWaitIndicatorService waitIndicatorService)
        {
            Device = parameters.Device;
            ConfigurationId = parameters.DeviceConfiguration?.ConfigurationId ?? 0;
            ConfigurationXmlViewModel = new ConfigurationXmlViewModel
            {
                DeviceConfiguration = parameters.DeviceConfiguration?.DeviceConfiguration
            };
        }

        public override void HandleStatesUpdated(IDeviceStates deviceStatus)
        {
            if (deviceStatus is DeviceStates deviceStates)
            {
                SignatureOperationStatus = deviceStates.SignatureOperationStatus;
            }
        }
    }
}
