/*
 * Supplies the wizard step for dual channels whose processing is configured on one page. It
 * applies only when the model's channel type is Dual, yields one page whose view model comes from
 * the processing factory chosen for the model, and prepares the X and Y channel slots when a
 * session is set up.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelSelection.NextPagesFactory
{
    /// <summary>
    /// Provides pages for dual processings that require a single page configuration.
    /// </summary>
    public class Mpc4g2SinglePageDualProcessingWizardPagesFactory : IWizardStepPagesFactory<Mpc4g2NewChannelInformation>
    {
        /// <inheritdoc />
        public int Priority => 10;

        /// <inheritdoc />
        public bool IsApplicable(IWizardSession<Mpc4g2NewChannelInformation> wizardSession)
        {
            // Any channel type other than Dual makes this factory not applicable.
            return wizardSession.ModelToFill.ChannelProperties.ChannelType == ChannelType.Dual;
        }

        /// <inheritdoc />
        public IEnumerable<WizardPageDescriptor<Mpc4g2NewChannelInformation>> GetWizardStepPages()
        {
            // A single page is yielded; its view model is built by the delegate, not by this
            // method.
            yield return new WizardPageDescriptor<Mpc4g2NewChannelInformation>
                         (
                             (model, viewModel) =>
                             {
                                 // The factory is chosen from the model each time the delegate
                                 // runs. The created processing view models throw
                                 // InvalidOperationException when the selected processing family
                                 // does not fit them.
                                 return ChannelProcessingWizardViewModelFactoryManager
                                        .GetFactory(model)
                                        .CreateViewModel(viewModel);
                             }
                         );
        }

        /// <inheritdoc />
        public void SetupWizardSession(IWizardSession<Mpc4g2NewChannelInformation> wizardSession)
        {
            // The as-cast gives null for any non-dual properties object.
            Mpc4g2DualProcessingWizardPagesFactoryHelper.InitializeChannelSlots(
                                                                                wizardSession.ModelToFill,
                                                                                wizardSession.ModelToFill.ChannelProperties as DualChannelProperties);
        }
    }
}
