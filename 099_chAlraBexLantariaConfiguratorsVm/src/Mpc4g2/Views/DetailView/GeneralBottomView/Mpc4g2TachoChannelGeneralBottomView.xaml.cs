/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in the XAML.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.GeneralBottomView
{
    /// <summary>
    /// Interaction logic for Mpc4g2TachoChannelGeneralBottomView.xaml.
    /// </summary>
    public partial class Mpc4g2TachoChannelGeneralBottomView : UserControl
    {   
        public Mpc4g2TachoChannelGeneralBottomView()
        {
            this.InitializeComponent();
        }

    }
}
