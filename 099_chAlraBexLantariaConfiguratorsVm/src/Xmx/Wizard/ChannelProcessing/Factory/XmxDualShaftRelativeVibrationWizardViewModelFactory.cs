/*
 * Supplies the wizard page for dual shaft relative processing. It claims a request whose selected
 * processing compares equal to that block's descriptor with ==, then builds the matching page for
 * the parent wizard.
 */
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelProcessing.Factory
{
  public class XmxDualShaftRelativeVibrationWizardViewModelFactory : IXmxChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Channel.XmxNewChannelInformation newChannelInformation)
    {
      return XmxDualShaftRelativeProcessingBlock.Descriptor == newChannelInformation.SelectedProcessing;
    }

    public LantariaWizardPageViewModel<Channel.XmxNewChannelInformation> CreateViewModel(LantariaWizardViewModel<Channel.XmxNewChannelInformation> parentViewModel)
    {
      return new XmxDualShaftRelativeVibrationWizardViewModel(parentViewModel);
    }
  }
}
