/*
 * Declares a factory that decides from the new Xmx channel information whether it applies, and
 * that may return null instead of a processing page for the given parent wizard.
 */
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory;

public interface IXmxChannelProcessingWizardViewModelFactory
{
    bool IsApplicable(XmxNewChannelInformation newChannelInformation);

    LantariaWizardPageViewModel<XmxNewChannelInformation>? CreateViewModel(LantariaWizardViewModel<XmxNewChannelInformation> parentViewModel);
}
