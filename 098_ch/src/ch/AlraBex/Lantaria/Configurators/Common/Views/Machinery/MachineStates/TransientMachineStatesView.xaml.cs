/*
 * Code-behind for a user control; its constructor only runs InitializeComponent to load the XAML.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.MachineStates
{
    /// <summary>
    /// Interaction logic for TransientMachineStatesView.xaml
    /// </summary>
    public partial class TransientMachineStatesView : UserControl
    {
        public TransientMachineStatesView()
        {
            InitializeComponent();
        }
    }
}
