/*
 * Code-behind for the dual differential expansion collar view; it only loads the XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class Mpc4g2DualDifferentialExpansionCollarView
    {
        #region Constructors

        public Mpc4g2DualDifferentialExpansionCollarView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
