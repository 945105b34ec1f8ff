using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Implements the wizard view model for the <see cref="Mpc4g2HousingExpansionProcessingBlock"/>.
    /// </summary>
    public class DifferentialHousingExpansionWizardViewModel
                 : DualChannelWithSensorChainsSelectionWizardViewModel<Mpc4g2Channel, Mpc4g2NewChannelInformation>
    {
        /// <inheritdoc />
        public override SensorFamily ChannelXSensorFamily { get; } = SensorFamilies.Lvdts;

        /// <inheritdoc />
        public override SensorFamily ChannelYSensorFamily { get; } = SensorFamilies.Lvdts;

        /// <summary>
        /// Initializes a new instance of the <see cref="DifferentialHousingExpansionWizardViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent wizard view model from which the creation is launched.</param>
        public DifferentialHousingExpansionWizardViewModel(
                LantariaWizardViewModel<Mpc4g2NewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            // Unlike the other dual pages, this constructor does not check the selected processing
            // family. Any selected processing reaches the assignments below.
            var wizardModel = parentViewModel.ModelToFill;

            // The only guard here is this cast. Properties that are not DualChannelProperties
            // throw InvalidCastException. Both inputs then get the housing expansion block.
            var dualChannelProperties = (DualChannelProperties)wizardModel.ChannelProperties;
            dualChannelProperties.ChannelItemX.Properties.SelectedProcessing =
                Mpc4g2HousingExpansionProcessingBlock.Descriptor;
            dualChannelProperties.ChannelItemY.Properties.SelectedProcessing =
                Mpc4g2HousingExpansionProcessingBlock.Descriptor;
        }
    }
}
