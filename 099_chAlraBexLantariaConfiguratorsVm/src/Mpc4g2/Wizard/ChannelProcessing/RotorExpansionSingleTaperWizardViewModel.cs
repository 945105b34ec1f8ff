/*
 * Wizard page for the single-taper rotor expansion processing, which pairs two channels, X and Y,
 * that both take proximity probe sensors. Its constructor checks the processing family chosen
 * earlier in the wizard. It then presets both channel items to position processing.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
  using System;

  using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
  using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
  using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
  using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
  using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
  using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
  using ch.AlraBex.Lantaria.Wpf.Wizard;

  public sealed class RotorExpansionSingleTaperWizardViewModel : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
  {
    public override SensorFamily ChannelXSensorFamily
    {
      get { return SensorFamilies.ProximityProbes; }
    }

    public override SensorFamily ChannelYSensorFamily
    {
      get { return SensorFamilies.ProximityProbes; }
    }

    public RotorExpansionSingleTaperWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel) : base(parentViewModel)
    {
      // The base constructor has already run by this point. A family of any other type makes this
      // cast throw, and a dual family other than two proximity probes is rejected before this
      // constructor touches any property.
      DualProcessingBlockFamily processingFamily = (DualProcessingBlockFamily)parentViewModel.ModelToFill.SelectedProcessing.Family;
      if (!ProcessingBlockFamilies.TwoProximityProbes.Equals(processingFamily))
      {
        throw new InvalidOperationException("The selected processing block is not supported by this wizard");
      }

      // The model's channel properties must be dual-channel ones, or this cast throws. Both the X
      // and Y items then get the position descriptor as their processing.
      var properties = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;

      properties.ChannelItemX.Properties.SelectedProcessing = Mpc4g2PositionProcessingBlock.Descriptor;
      properties.ChannelItemY.Properties.SelectedProcessing = Mpc4g2PositionProcessingBlock.Descriptor;
    }
  }
}
