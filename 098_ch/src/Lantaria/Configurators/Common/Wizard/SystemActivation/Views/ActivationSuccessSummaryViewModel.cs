using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Common.Common;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemActivation;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public class ActivationSuccessSummaryViewModel : LantariaWizardPageViewModel<SystemActivationInformation>
    {
        public ActivationSuccessSummaryViewModel(LantariaWizardViewModel<SystemActivationInformation> parentViewModel) : base(parentViewModel)
        {
            ShowBack = ShowCancel = false;
            EnforceShowCancel = EnforceShowBack = false;
            FinishButtonText = Close;
            AllowFinish = true;
            Summary = ActionResultSummarySuccess;
        }
    }
}
