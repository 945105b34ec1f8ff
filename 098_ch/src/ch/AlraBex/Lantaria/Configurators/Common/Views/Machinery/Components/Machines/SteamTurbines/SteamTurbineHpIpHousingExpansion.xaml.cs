/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent to build its
 * markup-declared visuals.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines;

/// <summary>
/// Interaction logic for SteamTurbineHpIpHousingExpansion.xaml
/// </summary>
public partial class SteamTurbineHpIpHousingExpansion : UserControl
{
    public SteamTurbineHpIpHousingExpansion()
    {
        this.InitializeComponent();
    }
}
