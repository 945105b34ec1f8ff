/*
 * Supplies the journal bearing vibration wizard page. It claims a request whose selected
 * processing equals the quad block's descriptor, and the page's constructor rejects any family
 * other than the two quad proximity-probe ones.
 */
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory
{
  public class XmxQuadJournalBearingVibrationWizardViewModelFactory : IXmxChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Channel.XmxNewChannelInformation newChannelInformation)
    {
      return XmxQuadJournalBearingVibrationProcessingBlock.Descriptor.Equals(newChannelInformation.SelectedProcessing);
    }

    public LantariaWizardPageViewModel<Channel.XmxNewChannelInformation> CreateViewModel(LantariaWizardViewModel<Channel.XmxNewChannelInformation> parentViewModel)
    {
      return new XmxQuadJournalBearingVibrationWizardViewModel(parentViewModel);
    }
  }
}
