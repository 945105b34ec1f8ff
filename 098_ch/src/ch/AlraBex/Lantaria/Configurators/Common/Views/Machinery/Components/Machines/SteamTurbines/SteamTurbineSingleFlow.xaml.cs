/*
 * Code-behind for a WPF user control; its constructor calls InitializeComponent to build the
 * markup-defined visuals.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines;

/// <summary>
/// Interaction logic for SteamTurbineSingleFlow.xaml
/// </summary>
public partial class SteamTurbineSingleFlow : UserControl
{
    public SteamTurbineSingleFlow()
    {
        this.InitializeComponent();
    }
}
