/*
 * Code-behind for the dual-shaft absolute processing view, a WPF user control whose constructor
 * only loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    /// <summary>
    ///     Interaction logic for Mpc4g2DualShaftAbsoluteProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2DualShaftAbsoluteProcessingView : UserControl
    {
        public Mpc4g2DualShaftAbsoluteProcessingView()
        {
            InitializeComponent();
        }
    }
}
