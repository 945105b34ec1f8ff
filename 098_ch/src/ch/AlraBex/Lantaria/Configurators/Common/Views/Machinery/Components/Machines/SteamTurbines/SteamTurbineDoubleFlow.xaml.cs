/*
 * Code-behind for a WPF user control; its constructor calls InitializeComponent to build the
 * markup-defined visuals.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines;

/// <summary>
/// Interaction logic for SteamTurbineDoubleFlow.xaml
/// </summary>
public partial class SteamTurbineDoubleFlow : UserControl
{
    public SteamTurbineDoubleFlow()
    {
        this.InitializeComponent();
    }
}
