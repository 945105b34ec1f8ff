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
    /// Implements the wizard view model for the <see cref="Mpc4g2QuasiStaticPressureProcessingBlock"/>.
    /// </summary>
    public sealed class DeltaQuasiStaticPressureWizardViewModel
                        : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        /// <inheritdoc />
        public override SensorFamily ChannelXSensorFamily { get; } = SensorFamilies.PressureSensors;

        /// <inheritdoc />
        public override SensorFamily ChannelYSensorFamily { get; } = SensorFamilies.PressureSensors;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaQuasiStaticPressureWizardViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent wizard view model from which the creation is launched.</param>
        /// <exception cref="InvalidOperationException">Thrown when the selected processing family does not match.</exception>
        public DeltaQuasiStaticPressureWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            var wizardModel = parentViewModel.ModelToFill;

            // A direct cast, so a family that is not a DualProcessingBlockFamily throws
            // InvalidCastException here, before the family check runs.
            var processingFamily = (DualProcessingBlockFamily)wizardModel.SelectedProcessing.Family;
            // Only the two-pressure-sensor family is accepted. On a mismatch, construction stops
            // before either channel is given a processing.
            if (!ProcessingBlockFamilies.TwoPressureSensors.Equals(processingFamily))
            {
                throw new InvalidOperationException("Dual processing must be of dynamic output.");
            }

            // Both inputs get the same quasi-static pressure block. X and Y are set separately, so
            // a change to one assignment must also be made to the other.
            var dualChannelProperties = (DualChannelProperties)wizardModel.ChannelProperties;
            dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
                Mpc4g2QuasiStaticPressureProcessingBlock.Descriptor;
            dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
                Mpc4g2QuasiStaticPressureProcessingBlock.Descriptor;
        }
    }
}
