/*
 * Describes the system signature wizard as a tree of steps: system selection leads to a
 * configuration-fetching page, which is followed either by the signature status page or by a
 * failure summary. Each step gets its child steps, a page factory, a predicate on the session and
 * an optional function that may fill the model and return a flag. The two final steps are told
 * apart by whether the model holds any error messages. Every property builds new descriptor
 * objects on each read.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemSignature;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature
{
    public static class SystemSignatureWizardDescriptors
    {
        private const int WINDOW_WIDTH = 1200;
        private const int WINDOW_HEIGHT = 900;

        /// <summary>
        /// Starts at system selection and sizes the wizard window to 1200 by 900.
        /// </summary>
        public static WizardDescriptor<SystemSignatureInformation> WizardDescriptor => new WizardDescriptor<SystemSignatureInformation>(SystemSelectionStepDescriptor, new WizardOption
        {
            Title = Wizard_Title,
            WindowWidth = WINDOW_WIDTH,
            WindowHeight = WINDOW_HEIGHT
        });

        /// <summary>
        /// The page shows the model's preselected device and all offered devices; its predicate
        /// requires at least one offered device.
        /// </summary>
        private static WizardStepDescriptor<SystemSignatureInformation> SystemSelectionStepDescriptor => new StaticPageWizardStepDescriptor<SystemSignatureInformation>(
            new[] { ProcessGettingConfigurationsStepDescriptor },
            new WizardPageDescriptor<SystemSignatureInformation>((model, viewModel) =>
                new SelectSystemViewModel<SystemSignatureInformation>(viewModel, SilSystemToSign)
                {
                    Title = SystemSignature_Title,
                    SelectedSystem = model.SelectedHardwareDevice,
                    AllSystems = model.AllHardwareDevices
                }),
            session => session.ModelToFill.AllHardwareDevices.Any(),
            session =>
                {
                    // With exactly one offered device, that device is selected without asking and
                    // true is returned; with none or with two or more, the model is left unchanged
                    // and false is returned.
                    if (session.ModelToFill.AllHardwareDevices.Count() == 1)
                    {
                        session.ModelToFill.SelectedHardwareDevice = session.ModelToFill.AllHardwareDevices.Single();
                        return true;
                    }

                    return false;
                });

        /// <summary>
        /// Both follow-up steps are listed, and their predicates on ErrorMessages are exact
        /// opposites, so for a given model only one of them holds.
        /// </summary>
        private static WizardStepDescriptor<SystemSignatureInformation> ProcessGettingConfigurationsStepDescriptor => new StaticPageWizardStepDescriptor<SystemSignatureInformation>(
            new[] { SystemSignatureStatusStepDescriptor, GetConfigurationsFailureSummaryStepDescriptor },
            new WizardPageDescriptor<SystemSignatureInformation>((_, viewModel) =>
                new ProcessGettingConfigurationsViewModel(viewModel)),
            null,
            null);

        private static WizardStepDescriptor<SystemSignatureInformation> GetConfigurationsFailureSummaryStepDescriptor => new StaticPageWizardStepDescriptor<SystemSignatureInformation>(
            null,
            new WizardPageDescriptor<SystemSignatureInformation>((_, viewModel) =>
                new GetConfigurationsFailureSummaryViewModel(viewModel)),
            session => session.ModelToFill.ErrorMessages.Any(),
            null);

        private static WizardStepDescriptor<SystemSignatureInformation> SystemSignatureStatusStepDescriptor => new StaticPageWizardStepDescriptor<SystemSignatureInformation>(
            null,
            new WizardPageDescriptor<SystemSignatureInformation>((_, viewModel) =>
                new SystemSignatureStatusViewModel(viewModel)),
            session => !session.ModelToFill.ErrorMessages.Any(),
            null);
    }
}
