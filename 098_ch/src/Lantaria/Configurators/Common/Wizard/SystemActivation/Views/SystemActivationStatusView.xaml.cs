/*
 * Code-behind for the activation status page; its constructor only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public partial class SystemActivationStatusView : UserControl
    {
        public SystemActivationStatusView()
        {
            InitializeComponent();
        }
    }
}
