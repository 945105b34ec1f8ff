/*
 * Declares a factory that decides from the new Mpc4g2 channel information whether it applies, and
 * that may return null instead of a processing page for the given parent wizard.
 */
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory;

public interface IMpc4g2ChannelProcessingWizardViewModelFactory
{
    bool IsApplicable(Mpc4g2NewChannelInformation newChannelInformation);

    LantariaWizardPageViewModel<Mpc4g2NewChannelInformation>? CreateViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel);
}
