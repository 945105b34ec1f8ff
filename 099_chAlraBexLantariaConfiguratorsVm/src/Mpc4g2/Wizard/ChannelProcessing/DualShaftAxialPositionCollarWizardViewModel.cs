/*
 * Sets up the wizard step for axial position measured on a collar with two proximity probes. The
 * constructor assigns the collar processing descriptor to both X and Y on the model's channel
 * properties. Those properties must be DualChannelProperties, or the cast throws
 * InvalidCastException. This step does not check the selected processing family and keeps no
 * orientation state or validation.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
	public class DualShaftAxialPositionCollarWizardViewModel : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
	{
		#region prop

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelXSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		public override Lantaria.Common.Configuration.Sensors.SensorFamily ChannelYSensorFamily
			=> Lantaria.Common.Configuration.Sensors.SensorFamilies.ProximityProbes;

		#endregion prop

		#region constructors

		public DualShaftAxialPositionCollarWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel) : base(parentViewModel)
		{
			var dualChannelProperty = (Services.Definitions.Core.DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;

			// Both channels get the same descriptor, so X and Y are processed alike.
			dualChannelProperty.ChannelItemX.Properties.SelectedProcessing = Mpc4g2ShaftAxialPositionCollarProcessingBlock.Descriptor;

			dualChannelProperty.ChannelItemY.Properties.SelectedProcessing = Mpc4g2ShaftAxialPositionCollarProcessingBlock.Descriptor;
		}

		#endregion constructors
	}
}
