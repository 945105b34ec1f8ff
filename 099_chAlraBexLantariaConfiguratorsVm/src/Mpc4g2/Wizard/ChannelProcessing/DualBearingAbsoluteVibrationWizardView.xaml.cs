using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DualBearingAbsoluteVibrationWizardView.xaml.
    /// </summary>
    public partial class DualBearingAbsoluteVibrationWizardView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DualBearingAbsoluteVibrationWizardView" /> class.
        /// </summary>
        public DualBearingAbsoluteVibrationWizardView()
        {
            // Builds the controls declared in the matching XAML. Without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
