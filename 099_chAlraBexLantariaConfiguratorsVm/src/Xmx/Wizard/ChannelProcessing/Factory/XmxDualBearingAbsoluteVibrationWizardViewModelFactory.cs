/*
 * Supplies the wizard page for dual bearing absolute vibration processing. It claims a new-channel
 * request whose selected processing equals that block's descriptor, then builds the matching page
 * view model under the given parent wizard.
 */
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualBearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory
{
  public class XmxDualBearingAbsoluteVibrationWizardViewModelFactory : IXmxChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Channel.XmxNewChannelInformation newChannelInformation)
    {
      return XmxDualBearingAbsoluteVibrationProcessingBlock.Descriptor.Equals(newChannelInformation.SelectedProcessing);
    }

    public LantariaWizardPageViewModel<Channel.XmxNewChannelInformation> CreateViewModel(LantariaWizardViewModel<Channel.XmxNewChannelInformation> parentViewModel)
    {
      return new XmxDualBearingAbsoluteVibrationWizardViewModel(parentViewModel);
    }
  }
}
