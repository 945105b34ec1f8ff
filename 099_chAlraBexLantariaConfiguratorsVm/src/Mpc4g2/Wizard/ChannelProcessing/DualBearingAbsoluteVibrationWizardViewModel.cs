using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Implements the wizard view model for the <see cref="Mpc4g2DualDynamicOutputProcessingBlock"/>.
    /// </summary>
    public sealed class DualBearingAbsoluteVibrationWizardViewModel
                        : DualChannelWithSingleSensorSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        /// <inheritdoc />
        protected override SensorFamily ChannelSensorFamily => SensorFamilies.VelocitySensors;

        /// <summary>
        /// Initializes a new instance of the <see cref="DualBearingAbsoluteVibrationWizardViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent wizard view model from which the creation is launched.</param>
        /// <exception cref="InvalidOperationException">Thrown when the selected processing family does not match.</exception>
        public DualBearingAbsoluteVibrationWizardViewModel(
                LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            var wizardModel = parentViewModel.ModelToFill;

            // Compared with Equals against a known block's family, without a cast. A family of any
            // type fails with InvalidOperationException rather than InvalidCastException.
            if (!wizardModel.SelectedProcessing.Family.Equals(
                                                              Mpc4g2ProcessingBlocks.
                                                                 TwoVelocitySensorsWithSingleDetector.Family))
            {
                throw new InvalidOperationException("Dual processing must be of dynamic output.");
            }

            // Both inputs get the dual dynamic output block. The base class offers one sensor
            // family, velocity, for the two channels together.
            var dualChannelProperties = (DualChannelProperties)wizardModel.ChannelProperties;
            dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
                Mpc4g2DualDynamicOutputProcessingBlock.Descriptor;
            dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
                Mpc4g2DualDynamicOutputProcessingBlock.Descriptor;
        }
    }
}
