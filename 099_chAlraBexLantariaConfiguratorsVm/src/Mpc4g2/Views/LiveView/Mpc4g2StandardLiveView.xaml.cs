/*
 * Code-behind for the standard WPF live view; the constructor only loads the control's XAML
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView
{
    /// <summary>
    /// Interaction logic for Mpc4g2StandardLiveView.xaml
    /// </summary>
    public partial class Mpc4g2StandardLiveView : UserControl
    {
        public Mpc4g2StandardLiveView()
        {
            InitializeComponent();
        }
    }
}
