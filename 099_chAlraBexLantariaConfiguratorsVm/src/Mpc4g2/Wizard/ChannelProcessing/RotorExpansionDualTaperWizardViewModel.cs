/*
 * Sets up the wizard step for rotor expansion with a dual taper, where both channels take
 * proximity probes. The constructor accepts only the two-proximity-probe processing family. Any
 * other dual family throws InvalidOperationException, and a non-dual family throws
 * InvalidCastException at the cast. It then assigns the position processing descriptor to both X
 * and Y, and keeps no orientation state or validation.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
	public sealed class RotorExpansionDualTaperWizardViewModel : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
	{
		#region prop

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelXSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelYSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		#endregion prop

		#region constructors

		public RotorExpansionDualTaperWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel) : base(parentViewModel)
		{
			var processingDescriptor = parentViewModel.ModelToFill.SelectedProcessing.Family;

			var dualProcessingDescriptor = (Lantaria.Common.Configuration.Hardware.Descriptor.DualProcessingBlockFamily)processingDescriptor;

			if (!Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockFamilies.TwoProximityProbes.Equals(dualProcessingDescriptor))
			{
				throw new System.InvalidOperationException();
			}

			// ChannelProperties must be DualChannelProperties, or this cast throws
			// InvalidCastException.
			var dualChannelProperty = (Services.Definitions.Core.DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;

			dualChannelProperty.ChannelItemX.Properties.SelectedProcessing = Mpc4g2PositionProcessingBlock.Descriptor;

			dualChannelProperty.ChannelItemY.Properties.SelectedProcessing = Mpc4g2PositionProcessingBlock.Descriptor;
		}

		#endregion constructors
	}
}
