/*
 * Code-behind for a WPF user control; its constructor calls InitializeComponent to build the
 * markup-defined visuals.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.HydroTurbines;

/// <summary>
/// Interaction logic for HydroTurbinePelton.xaml
/// </summary>
public partial class HydroTurbinePelton : UserControl
{
    public HydroTurbinePelton()
    {
        this.InitializeComponent();
    }
}
