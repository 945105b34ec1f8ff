/*
 * Code-behind for a user control; its constructor only loads the XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.MachineStates
{
    /// <summary>
    /// Interaction logic for CustomMachineStateView.xaml
    /// </summary>
    public partial class CustomMachineStateView : UserControl
    {
        public CustomMachineStateView()
        {
            InitializeComponent();
        }
    }
}
