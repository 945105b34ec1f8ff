/*
 * View model for the default processing view that adds nothing to LantariaViewModel's behavior.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class DefaultProcessingViewModel : LantariaViewModel
    {
        #region Constructors

        public DefaultProcessingViewModel()
        {
        }

        #endregion
    }
}
