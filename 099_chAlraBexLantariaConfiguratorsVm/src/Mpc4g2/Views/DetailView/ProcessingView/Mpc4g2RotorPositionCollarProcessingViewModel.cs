/*
 * Gives a detail view one channel, its rotor position collar processing block and the block's DC
 * domain parameters, each derived from the one before. The constructor forwards only the
 * non-editable flag to the base section view model.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2RotorPositionCollarProcessingViewModel :Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2SingleChannel Channel
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        public Mpc4g2RotorPositionCollarProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2RotorPositionCollarProcessingBlock;

        /// <summary>
        /// This is null when any link from the block through Protection and DataEntity is missing,
        /// or when the domain parameters are not DC parameters.
        /// </summary>
        public DcDomainParameters DcDomainParameters => this.ProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

        public Mpc4g2RotorPositionCollarProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            Channel = channel;
        }
    }
}
