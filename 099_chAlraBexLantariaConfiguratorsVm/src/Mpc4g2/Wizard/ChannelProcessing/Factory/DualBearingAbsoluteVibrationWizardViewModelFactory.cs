/*
 * Supplies the wizard page for the dual bearing absolute vibration processing, which exists in
 * several variants keyed by sensor family.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory
{
  public class DualBearingAbsoluteVibrationWizardViewModelFactory
      : IMpc4g2ChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Mpc4g2NewChannelInformation newChannelInformation)
    {
      // Any of the per-sensor-family descriptors is accepted, so several processing choices share
      // this one wizard page; the dictionary keys play no part in the match.
      return Mpc4g2DualBearingAbsoluteProcessingBlock.DescriptorsBySensorFamily.Values.Contains(newChannelInformation.SelectedProcessing);
    }

    public LantariaWizardPageViewModel<Mpc4g2NewChannelInformation> CreateViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
    {
      return new DualBearingAbsoluteVibrationWizardViewModel(parentViewModel);
    }
  }
}
