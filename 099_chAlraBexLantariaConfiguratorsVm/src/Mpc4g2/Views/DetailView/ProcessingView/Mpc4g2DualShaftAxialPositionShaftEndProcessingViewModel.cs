/*
 * View model for the shaft-end variant of the dual-shaft axial position view; it adds no members
 * and passes the channel and parameters straight to the shared abstract base.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public sealed class Mpc4g2DualShaftAxialPositionShaftEndProcessingViewModel : Mpc4g2DualShaftAxialPositionProcessingViewModel
    {
        public Mpc4g2DualShaftAxialPositionShaftEndProcessingViewModel(Mpc4g2DualChannel channel, IsNonEditableViewModelCreatorParameters parameters) : base(channel, parameters)
        {
        }
    }
}
