using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using System;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    ///     View model to support a Differential expansion and collar process for Vm600.
    /// </summary>
    /// <remarks>
    ///     This class implements the two Protection Processing and two Series processing
    ///     instances of the type
    ///     Lantaria.Configuration.Mpc4g2.Mpc4g2PositionProcessingBlock
    /// </remarks>
    public sealed class DualDifferentialExpansionCollarWizardViewModel :
        DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        #region ChannelProcessing overrides

        /// <summary>
        ///     Get the Sensor family of the channel X
        /// </summary>
        /// <value>The Channel X SensorFamily .</value>
        public override SensorFamily ChannelXSensorFamily { get { return SensorFamilies.ProximityProbes; } }

        /// <summary>
        ///     Get the Sensor family of the channel Y
        /// </summary>
        /// <value>The Channel Y SensorFamily.</value>
        public override SensorFamily ChannelYSensorFamily { get { return SensorFamilies.ProximityProbes; } }

        #endregion ChannelProcessing overrides

        #region Constructor

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="parentViewModel">The parent wizard view model.</param>
        public DualDifferentialExpansionCollarWizardViewModel(
            LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel
        )
            : base(parentViewModel)
        {
            // This cast throws InvalidCastException for a non-dual family. Only the
            // two-proximity-probe family is accepted, which matches the fixed ProximityProbes
            // families reported above.
            var twoProcessingFamilies = (DualProcessingBlockFamily) parentViewModel.ModelToFill.SelectedProcessing.Family;
            if (!ProcessingBlockFamilies.TwoProximityProbes.Equals(twoProcessingFamilies))
            {
                throw new InvalidOperationException("Only two ProximityProbes processing family are supported.");
            }

            //Set the processing
            var channelProperties = (DualChannelProperties) parentViewModel.ModelToFill.ChannelProperties;
            // Both channels get the same position descriptor. X and Y differ only by the slot and
            // properties they carry.
            channelProperties.ChannelItemX.Properties.SelectedProcessing = Mpc4g2PositionProcessingBlock.Descriptor;
            channelProperties.ChannelItemY.Properties.SelectedProcessing = Mpc4g2PositionProcessingBlock.Descriptor;
        }

        #endregion Constructor
    }
}
