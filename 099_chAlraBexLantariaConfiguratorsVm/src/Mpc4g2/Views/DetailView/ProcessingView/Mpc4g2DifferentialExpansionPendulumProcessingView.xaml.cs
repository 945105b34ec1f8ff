/*
 * Code-behind for a user control whose constructor only loads its markup through
 * InitializeComponent and adds no logic.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class Mpc4g2DifferentialExpansionPendulumProcessingView : UserControl
    {
        public Mpc4g2DifferentialExpansionPendulumProcessingView()
        {
            InitializeComponent();
        }
    }
}
