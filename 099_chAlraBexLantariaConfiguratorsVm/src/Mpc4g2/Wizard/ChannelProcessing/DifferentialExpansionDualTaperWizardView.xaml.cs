using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DifferentialExpansionDualTaperWizardView.xaml.
    /// </summary>
    public partial class DifferentialExpansionDualTaperWizardView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DifferentialExpansionDualTaperWizardView" /> class.
        /// </summary>
        public DifferentialExpansionDualTaperWizardView()
        {
            // Builds the controls declared in the matching XAML. Without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
