/*
 * Code-behind for the dual-shaft axial position collar processing view; its constructor only loads
 * the XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    /// <summary>
    ///     Interaction logic for Mpc4g2DualShaftAxialPositionCollarProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2DualShaftAxialPositionCollarProcessingView : UserControl
    {
        public Mpc4g2DualShaftAxialPositionCollarProcessingView()
        {
            InitializeComponent();
        }
    }
}
