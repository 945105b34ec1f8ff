/*
 * Presents one channel in a detail view by casting its processing block to the shaft axial
 * position shaft end type and reaching that block's DC domain parameters. Every step of the chain
 * is null-tolerant, and the editability flag goes to the base section view model.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2ShaftAxialPositionShaftEndProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2SingleChannel Channel
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// The cast with `as` gives null for a channel whose block is not of the shaft end type.
        /// </summary>
        public Mpc4g2ShaftAxialPositionShaftEndProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2ShaftAxialPositionShaftEndProcessingBlock;

        public DcDomainParameters DcDomainParameters => this.ProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

        public Mpc4g2ShaftAxialPositionShaftEndProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            // The two derived properties read Channel lazily, so this single assignment is the
            // only state the constructor sets.
            Channel = channel;
        }
    }
}
