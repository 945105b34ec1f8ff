/*
 * Supplies the wizard page for the dual mathematical function processing when the factory manager
 * asks whether it applies.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing.Factory
{
  public class DualMathematicalFunctionWizardViewModelFactory
    : IMpc4g2ChannelProcessingWizardViewModelFactory
  {
    public bool IsApplicable(Mpc4g2NewChannelInformation newChannelInformation)
    {
      // Only the block's one Descriptor matches; other selections are left for the remaining
      // factories in the manager's list.
      return newChannelInformation.SelectedProcessing == Mpc4g2DualMathematicalFunctionProcessingBlock.Descriptor;
    }

    public LantariaWizardPageViewModel<Mpc4g2NewChannelInformation> CreateViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
    {
      return new DualMathematicalFunctionWizardViewModel(parentViewModel);
    }
  }
}
