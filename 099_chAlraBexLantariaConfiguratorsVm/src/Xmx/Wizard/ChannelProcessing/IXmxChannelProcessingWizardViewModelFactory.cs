/*
 * A factory contract: IsApplicable tells whether this factory handles a new-channel request, and
 * CreateViewModel builds that request's page under a parent wizard.
 */
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing
{
  public interface IXmxChannelProcessingWizardViewModelFactory
  {
    bool IsApplicable(Channel.XmxNewChannelInformation newChannelInformation);

    LantariaWizardPageViewModel<Channel.XmxNewChannelInformation> CreateViewModel(LantariaWizardViewModel<Channel.XmxNewChannelInformation> parentViewModel);
  }
}
