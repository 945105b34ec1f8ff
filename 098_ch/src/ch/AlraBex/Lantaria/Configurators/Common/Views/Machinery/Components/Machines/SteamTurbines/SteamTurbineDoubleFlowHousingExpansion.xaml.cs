/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent to build the
 * visuals declared in markup.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines;

/// <summary>
/// Interaction logic for SteamTurbineDoubleFlowHousingExpansion.xaml
/// </summary>
public partial class SteamTurbineDoubleFlowHousingExpansion : UserControl
{
    public SteamTurbineDoubleFlowHousingExpansion()
    {
        this.InitializeComponent();
    }
}
