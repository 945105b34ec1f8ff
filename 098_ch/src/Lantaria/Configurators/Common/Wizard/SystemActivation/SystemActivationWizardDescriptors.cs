/*
 * Builds the descriptor chain for the system activation wizard: select a system, validate it, show
 * its status, run the activation, then show a success or a failure summary. Each step descriptor
 * takes its possible next steps, a page factory that creates the view model, a predicate on the
 * session and an optional callback, so the flow is wired by nesting the descriptors. Validation
 * results are read from the session after casting it to SystemActivationWizardSession. The final
 * branch depends only on whether the model's ErrorMessages is empty.
 */
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using Lantaria.Configurators.Common.Wizard.SystemActivation.Views;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemActivation;
using SystemActivationWizardSession = ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation.SystemActivationWizardSession;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation
{
    public static class SystemActivationWizardDescriptors
    {
        /// <summary>
        /// This is an expression-bodied property, so every read builds a fresh descriptor tree
        /// starting at system selection.
        /// </summary>
        public static WizardDescriptor<SystemActivationInformation> WizardDescriptor =>
            new WizardDescriptor<SystemActivationInformation>(
                SystemSelectionStepDescriptor,
                new ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors.WizardOption {Title = Wizard_Title});

        /// <summary>
        /// The view model gets the current selection and the full device list. The predicate needs
        /// at least one hardware device, so with none this step's condition is false.
        /// </summary>
        private static WizardStepDescriptor<SystemActivationInformation> SystemSelectionStepDescriptor =>
            new StaticPageWizardStepDescriptor<SystemActivationInformation>(
                new[]
                {
                    SystemValidationStepDescriptor
                },
                new WizardPageDescriptor<SystemActivationInformation>(
                    (model, viewModel) => new SelectSystemViewModel<SystemActivationInformation>(viewModel, SystemToActivate)
                    {
                        Title = SystemActivation_Title,
                        SelectedSystem = model.SelectedHardwareDevice,
                        AllSystems = model.AllHardwareDevices
                    }),
                session => session.ModelToFill.AllHardwareDevices.Any(),
                session =>
                {
                    // With exactly one device there is nothing to choose, so it is preselected and
                    // the callback returns true. With two or more devices it returns false and the
                    // user must pick one. Count() enumerates the sequence, and Single() then
                    // enumerates it again.
                    if (session.ModelToFill.AllHardwareDevices.Count() == 1)
                    {
                        session.ModelToFill.SelectedHardwareDevice = session.ModelToFill.AllHardwareDevices.Single();
                        return true;
                    }

                    return false;
                });

        /// <summary>
        /// Validation is always eligible. Its callback runs CheckSelectedSystemValidity on the
        /// session and returns false when the results contain an error that blocks activation.
        /// </summary>
        private static WizardStepDescriptor<SystemActivationInformation> SystemValidationStepDescriptor =>
            new StaticPageWizardStepDescriptor<SystemActivationInformation>(
                new[]
                {
                    SystemStatusStepDescriptor
                },
                new WizardPageDescriptor<SystemActivationInformation>(
                    (_, viewModel) => new SystemValidationViewModel(viewModel)),
                _ => true,
                session =>
                {
                    // The cast throws InvalidCastException if the wizard runs with any other
                    // session type.
                    var systemActivationWizardSession = (SystemActivationWizardSession)session;
                    systemActivationWizardSession.CheckSelectedSystemValidity();
                    return !systemActivationWizardSession.ValidationResultCollection.ContainsBlockingErrorForActivation();
                });

        /// <summary>
        /// Reuses the validation results that the previous step stored on the session, so a
        /// blocking error makes this step's predicate false. This step has no callback.
        /// </summary>
        private static WizardStepDescriptor<SystemActivationInformation> SystemStatusStepDescriptor =>
            new StaticPageWizardStepDescriptor<SystemActivationInformation>(
                new[]
                {
                    ProcessActivationStepDescriptor
                },
                new WizardPageDescriptor<SystemActivationInformation>(
                    (_, viewModel) => new SystemActivationStatusViewModel(viewModel)),
                s => !((SystemActivationWizardSession)s).ValidationResultCollection.ContainsBlockingErrorForActivation(),
                null);

        /// <summary>
        /// Its view model gets the project service from the Prism-backed service provider. Both the
        /// predicate and the callback are null, and the two next steps are the summaries.
        /// </summary>
        private static WizardStepDescriptor<SystemActivationInformation> ProcessActivationStepDescriptor =>
            new StaticPageWizardStepDescriptor<SystemActivationInformation>(
                new[]
                {
                    ActivationSuccessSummaryStepDescriptor,
                    ActivationFailureSummaryStepDescriptor
                },
                new WizardPageDescriptor<SystemActivationInformation>(
                    (_, viewModel) => new ProcessActivationViewModel(viewModel,
                        ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IProjectService>())),
                null,
                null);

        /// <summary>
        /// The success and failure predicates are exact opposites on ErrorMessages, so for any
        /// model only one summary applies. For example, one error message selects the failure page.
        /// Neither summary has next steps.
        /// </summary>
        private static WizardStepDescriptor<SystemActivationInformation> ActivationSuccessSummaryStepDescriptor =>
            new StaticPageWizardStepDescriptor<SystemActivationInformation>(
                null,
                new WizardPageDescriptor<SystemActivationInformation>(
                    (_, viewModel) => new ActivationSuccessSummaryViewModel(viewModel) {Title = ActivationResult}),
                session => !session.ModelToFill.ErrorMessages.Any(),
                null);

        /// <summary>
        /// Shows the error messages that ProcessActivationViewModel copies into the model when
        /// activators report errors.
        /// </summary>
        private static WizardStepDescriptor<SystemActivationInformation> ActivationFailureSummaryStepDescriptor =>
            new StaticPageWizardStepDescriptor<SystemActivationInformation>(
                null,
                new WizardPageDescriptor<SystemActivationInformation>(
                    (_, viewModel) => new ActivationFailureSummaryViewModel(viewModel) {Title = ActivationResult}),
                session => session.ModelToFill.ErrorMessages.Any(),
                null);
    }
}
