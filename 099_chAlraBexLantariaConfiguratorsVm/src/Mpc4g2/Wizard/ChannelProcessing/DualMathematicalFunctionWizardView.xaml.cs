using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    /// <summary>
    ///     Wizard view for the mathematical function process for Vm600.
    /// </summary>
    public partial class DualMathematicalFunctionWizardView : UserControl
    {
        public DualMathematicalFunctionWizardView()
        {
            // This loads the XAML markup and must run before any named control is used.
            InitializeComponent();
        }
    }
}
