using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    /// Interaction logic for DifferentialHousingExpansionWizardView.xaml.
    /// </summary>
    public partial class DifferentialHousingExpansionWizardView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DifferentialHousingExpansionWizardView" /> class.
        /// </summary>
        public DifferentialHousingExpansionWizardView()
        {
            // Builds the controls declared in the matching XAML. Without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
