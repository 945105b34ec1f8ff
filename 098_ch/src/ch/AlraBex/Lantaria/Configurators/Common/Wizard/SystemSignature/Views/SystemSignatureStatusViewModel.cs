using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConfigurationsGetter;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemSignature;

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
            DeviceConfigurations = parentViewModel.ModelToFill.DeviceConfigurations?.ToList()
                ?? new List<KeyValuePair<ISignableDevice, DeviceSignerConfigurationInformation>>();
        }

        public IReadOnlyList<KeyValuePair<ISignableDevice, DeviceSignerConfigurationInformation>> DeviceConfigurations { get; }
    }
}
