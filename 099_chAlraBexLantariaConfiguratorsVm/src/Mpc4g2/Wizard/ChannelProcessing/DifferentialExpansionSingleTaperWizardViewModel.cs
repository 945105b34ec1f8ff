using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Implements the wizard view model for the <see cref="Mpc4g2PositionProcessingBlock"/>.
    /// </summary>
    public sealed class DifferentialExpansionSingleTaperWizardViewModel
                        : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        /// <inheritdoc />
        public override SensorFamily ChannelXSensorFamily { get; } = SensorFamilies.ProximityProbes;

        /// <inheritdoc />
        public override SensorFamily ChannelYSensorFamily { get; } = SensorFamilies.ProximityProbes;

        /// <summary>
        /// Initializes a new instance of the <see cref="DifferentialExpansionSingleTaperWizardViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent wizard view model from which the creation is launched.</param>
        /// <exception cref="InvalidOperationException">Thrown when the selected processing family does not match.</exception>
        public DifferentialExpansionSingleTaperWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            var wizardModel = parentViewModel.ModelToFill;

            // A direct cast, so a family that is not a DualProcessingBlockFamily throws
            // InvalidCastException before the check.
            var processingFamily = (DualProcessingBlockFamily)wizardModel.SelectedProcessing.Family;
            // Accepts the same proximity-probe family as the dual-taper page. Both pages pass or
            // fail this check together.
            if (!ProcessingBlockFamilies.TwoProximityProbes.Equals(processingFamily))
            {
                throw new InvalidOperationException(
                                                    "Single processing must be of differential expansion single taper output.");
            }

            // Both inputs get the position block, which matches the proximity probe families
            // offered for X and Y.
            var dualChannelProperties = (DualChannelProperties)wizardModel.ChannelProperties;
            dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
                Mpc4g2PositionProcessingBlock.Descriptor;
            dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
                Mpc4g2PositionProcessingBlock.Descriptor;
        }
    }
}
