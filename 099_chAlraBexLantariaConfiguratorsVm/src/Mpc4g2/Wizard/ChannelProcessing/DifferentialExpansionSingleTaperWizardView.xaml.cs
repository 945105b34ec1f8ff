using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DifferentialExpansionSingleTaperWizardView.xaml.
    /// </summary>
    public partial class DifferentialExpansionSingleTaperWizardView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DifferentialExpansionSingleTaperWizardView" /> class.
        /// </summary>
        public DifferentialExpansionSingleTaperWizardView()
        {
            // Builds the controls declared in the matching XAML. Without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
