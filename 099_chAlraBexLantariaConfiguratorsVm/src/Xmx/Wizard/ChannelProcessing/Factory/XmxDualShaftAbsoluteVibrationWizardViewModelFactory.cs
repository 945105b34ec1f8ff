/*
 * Supplies the wizard page for dual shaft absolute vibration processing. It claims a request whose
 * selected processing equals that block's descriptor, then builds the matching page view model for
 * the parent wizard.
 */
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory
{
  public class XmxDualShaftAbsoluteVibrationWizardViewModelFactory : IXmxChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Channel.XmxNewChannelInformation newChannelInformation)
    {
      return XmxDualShaftAbsoluteVibrationProcessingBlock.Descriptor.Equals(newChannelInformation.SelectedProcessing);
    }

    public LantariaWizardPageViewModel<Channel.XmxNewChannelInformation> CreateViewModel(LantariaWizardViewModel<Channel.XmxNewChannelInformation> parentViewModel)
    {
      return new XmxDualShaftAbsoluteVibrationWizardViewModel(parentViewModel);
    }
  }
}
