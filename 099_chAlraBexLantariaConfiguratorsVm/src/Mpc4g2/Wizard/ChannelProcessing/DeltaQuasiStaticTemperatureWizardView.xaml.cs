using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DeltaQuasiStaticTemperatureWizardView.xaml
    /// </summary>
    public partial class DeltaQuasiStaticTemperatureWizardView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaQuasiStaticTemperatureWizardView"/> class.
        /// </summary>
        public DeltaQuasiStaticTemperatureWizardView()
        {
            // Builds the controls declared in the matching XAML. Without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
