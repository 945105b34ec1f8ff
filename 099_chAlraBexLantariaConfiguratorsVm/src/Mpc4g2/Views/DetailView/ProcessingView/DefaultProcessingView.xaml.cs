/*
 * Code-behind for the default processing view; it only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class DefaultProcessingView
    {
        #region Constructors

        public DefaultProcessingView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
