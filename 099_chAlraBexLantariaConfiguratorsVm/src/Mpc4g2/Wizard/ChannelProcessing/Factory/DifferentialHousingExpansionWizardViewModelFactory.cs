/*
 * Answers the factory manager for the differential housing expansion processing and creates that
 * processing's wizard page.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory
{
  public class DifferentialHousingExpansionWizardViewModelFactory
    : IMpc4g2ChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Mpc4g2NewChannelInformation newChannelInformation)
    {
      // Matches a single descriptor; a non-matching selection returns false so the manager moves
      // on to the next factory.
      return newChannelInformation.SelectedProcessing == Mpc4g2DifferentialHousingExpansionProcessingBlock.Descriptor;
    }

    public LantariaWizardPageViewModel<Mpc4g2NewChannelInformation> CreateViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
    {
      return new DifferentialHousingExpansionWizardViewModel(parentViewModel);
    }
  }
}
