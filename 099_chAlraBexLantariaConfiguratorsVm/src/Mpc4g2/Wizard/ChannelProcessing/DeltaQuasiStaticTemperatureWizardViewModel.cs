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
    /// Implements the wizard view model for the <see cref="Mpc4g2QuasiStaticTemperatureProcessingBlock"/>.
    /// </summary>
    public sealed class DeltaQuasiStaticTemperatureWizardViewModel
                        : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        /// <inheritdoc />
        public override SensorFamily ChannelXSensorFamily { get; } = SensorFamilies.TemperatureSensors;

        /// <inheritdoc />
        public override SensorFamily ChannelYSensorFamily { get; } = SensorFamilies.TemperatureSensors;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaQuasiStaticTemperatureWizardViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent wizard view model from which the creation is launched.</param>
        /// <exception cref="InvalidOperationException">Thrown when the selected processing family does not match.</exception>
        public DeltaQuasiStaticTemperatureWizardViewModel(LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            var wizardModel = parentViewModel.ModelToFill;

            // A direct cast, so a family of another type throws InvalidCastException instead of
            // reaching the check below.
            var processingFamily = (DualProcessingBlockFamily)wizardModel.SelectedProcessing.Family;
            // Only the two-temperature-sensor family is accepted. A mismatch throws before any
            // channel processing is written.
            if (!ProcessingBlockFamilies.TwoTemperatureSensors.Equals(processingFamily))
            {
                throw new InvalidOperationException("Dual processing must be of dynamic output.");
            }

            // Both inputs get the same quasi-static temperature block and must stay in step with
            // the temperature sensor families declared above.
            var dualChannelProperties = (DualChannelProperties)wizardModel.ChannelProperties;
            dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
                Mpc4g2QuasiStaticTemperatureProcessingBlock.Descriptor;
            dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
                Mpc4g2QuasiStaticTemperatureProcessingBlock.Descriptor;
        }
    }
}
