/*
 * Binds one channel to a detail view. It reads the channel's block as a shaft axial position
 * collar processing block, reads that block's DC domain parameters, and passes the editability
 * flag to the base section view model.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2ShaftAxialPositionCollarProcessingViewModel :Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2SingleChannel Channel
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// Nothing is cached, so replacing Channel changes what this returns. A block of another
        /// type gives null instead of an exception.
        /// </summary>
        public Mpc4g2ShaftAxialPositionCollarProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2ShaftAxialPositionCollarProcessingBlock;

        public DcDomainParameters DcDomainParameters => this.ProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

        /// <summary>
        /// From the creator parameters, only IsNonEditable is used, and it goes straight to the
        /// base constructor.
        /// </summary>
        public Mpc4g2ShaftAxialPositionCollarProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            Channel = channel;
        }
    }
}
