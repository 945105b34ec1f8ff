/*
 * Code-behind for the dual shaft absolute vibration wizard view; its constructor only loads the
 * XAML markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DualShaftAbsoluteVibrationWizardView.xaml
    /// </summary>
    public partial class DualShaftAbsoluteVibrationWizardView : UserControl
    {
        public DualShaftAbsoluteVibrationWizardView()
        {
            InitializeComponent();
        }
    }
}
