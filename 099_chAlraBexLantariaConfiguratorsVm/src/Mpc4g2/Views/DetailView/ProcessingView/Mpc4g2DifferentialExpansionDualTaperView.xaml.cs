/*
 * Code-behind for the dual-taper differential expansion processing view; it only loads the
 * XAML-defined content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class Mpc4g2DifferentialExpansionDualTaperView
    {
        #region Constructors

        public Mpc4g2DifferentialExpansionDualTaperView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
