/*
 * Shows one channel in a detail view. It reads the channel's rotor expansion collar processing
 * block and that block's DC domain parameters through null-tolerant typed casts, and it passes the
 * editability flag to the base section view model.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2RotorExpansionCollarProcessingViewModel :Mpc4g2ProtectionSectionViewModel
    {
        /// <summary>
        /// The channel is kept in the base class's GetValue/SetValue store rather than in a field
        /// of this class.
        /// </summary>
        public Mpc4g2SingleChannel Channel
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// This is worked out again from Channel on every read, so it is null when Channel is null
        /// or when the channel holds a different kind of processing block.
        /// </summary>
        public Mpc4g2RotorExpansionCollarProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2RotorExpansionCollarProcessingBlock;

        public DcDomainParameters DcDomainParameters => this.ProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

        public Mpc4g2RotorExpansionCollarProcessingViewModel(Mpc4g2SingleChannel channel,IsNonEditableViewModelCreatorParameters parameters):base(parameters.IsNonEditable)
        {
            Channel = channel;
        }
    }
}
