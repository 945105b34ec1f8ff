/*
 * Code-behind for the dual taper rotor expansion wizard step; its constructor only loads the XAML
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelProcessing
{
    public partial class RotorExpansionDualTaperWizardView : UserControl
    {
        #region construction and destruction

        public RotorExpansionDualTaperWizardView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
