/*
 * Code-behind for the WPF jumpers view; the constructor only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.JumperView
{
    /// <summary>
    /// Interaction logic for Mpc4g2JumpersView.xaml
    /// </summary>
    public partial class Mpc4g2JumpersView : UserControl
    {
        public Mpc4g2JumpersView()
        {
            InitializeComponent();
        }
    }
}
