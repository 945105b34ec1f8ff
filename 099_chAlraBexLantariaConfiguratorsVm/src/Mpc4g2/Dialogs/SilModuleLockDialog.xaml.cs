/*
 * Code-behind for a DevExpress window; its constructor only loads the layout defined in the XAML
 * through InitializeComponent.
 */
using System.Windows;
using DevExpress.Xpf.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs
{
    /// <summary>
    /// Interaction logic for SilModuleLockDialog.xaml.
    /// </summary>
    public partial class SilModuleLockDialog : DXWindow
    {
        public SilModuleLockDialog()
        {
            this.InitializeComponent();
        }
    }
}
