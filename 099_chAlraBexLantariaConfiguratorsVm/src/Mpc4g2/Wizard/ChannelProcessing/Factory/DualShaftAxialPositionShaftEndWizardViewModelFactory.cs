/*
 * Answers the factory manager for the dual shaft axial position shaft-end processing, whose block
 * comes from its own global configuration namespace, and creates that processing's wizard page.
 */
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory
{
  public class DualShaftAxialPositionShaftEndWizardViewModelFactory
    : IMpc4g2ChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Mpc4g2NewChannelInformation newChannelInformation)
    {
      // Only this block's single Descriptor matches; any other selection returns false.
      return newChannelInformation.SelectedProcessing == Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.Descriptor;
    }

    public LantariaWizardPageViewModel<Mpc4g2NewChannelInformation> CreateViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
    {
      return new DualShaftAxialPositionShaftEndWizardViewModel(parentViewModel);
    }
  }
}
