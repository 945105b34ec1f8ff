/*
 * Code-behind for a user control whose constructor only calls InitializeComponent, with no further
 * logic.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class Mpc4g2RotorExpansionDualTaperView : UserControl
    {
        public Mpc4g2RotorExpansionDualTaperView()
        {
            InitializeComponent();
        }
    }
}
