/*
 * Page model for the summary of a failed configuration fetch.
 */
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Common.Common;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemSignature;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views
{
    public class GetConfigurationsFailureSummaryViewModel : LantariaWizardPageViewModel<SystemSignatureInformation>
    {
        public GetConfigurationsFailureSummaryViewModel(LantariaWizardViewModel<SystemSignatureInformation> parentViewModel) : base(parentViewModel)
        {
            // Back and Cancel are hidden and their enforced display is turned off, so the finish
            // button, relabelled with the Close text, remains to end the wizard.
            ShowBack = ShowCancel = false;

            EnforceShowCancel = EnforceShowBack = false;
            FinishButtonText = Close;
            Title = GetConfigurationsResult;
        }
    }
}
