using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Common.Common;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemActivation;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public class ActivationFailureSummaryViewModel : LantariaWizardPageViewModel<SystemActivationInformation>
    {
        public ActivationFailureSummaryViewModel(LantariaWizardViewModel<SystemActivationInformation> parentViewModel) : base(parentViewModel)
        {
            ShowBack = ShowCancel = false;
            EnforceShowCancel = EnforceShowBack = false;
            FinishButtonText = Close;
            AllowFinish = true;
            Summary = ActionResultSummaryFailure;
            ErrorMessages = parentViewModel.ModelToFill.ErrorMessages;
        }

        public IReadOnlyList<ErrorMessageViewModel> ErrorMessages { get; }
    }
}
