/*
 * Code-behind for the dual differential expansion collar wizard view; its constructor only loads
 * the XAML markup.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    public partial class DualDifferentialExpansionCollarWizardView : UserControl
    {
        public DualDifferentialExpansionCollarWizardView()
        {
            InitializeComponent();
        }
    }
}
