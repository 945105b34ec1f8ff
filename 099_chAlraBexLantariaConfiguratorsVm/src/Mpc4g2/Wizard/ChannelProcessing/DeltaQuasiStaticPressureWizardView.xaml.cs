using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DeltaQuasiStaticPressureWizardView.xaml
    /// </summary>
    public partial class DeltaQuasiStaticPressureWizardView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaQuasiStaticPressureWizardView"/> class.
        /// </summary>
        public DeltaQuasiStaticPressureWizardView()
        {
            // Builds the controls declared in the matching XAML. Without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
