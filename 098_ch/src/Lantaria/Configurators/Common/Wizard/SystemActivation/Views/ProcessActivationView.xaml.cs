/*
 * Code-behind for the activation progress page; its constructor only loads the XAML-defined
 * layout.
 */
using System.Windows.Controls;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public partial class ProcessActivationView : UserControl
    {
        public ProcessActivationView()
        {
            InitializeComponent();
        }
    }
}
