/*
 * Code-behind for a WPF user control; its constructor calls InitializeComponent to load the markup
 * visuals.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Pumps;

/// <summary>
/// Interaction logic for PumpCentrifugal.xaml
/// </summary>
public partial class PumpCentrifugal : UserControl
{
    public PumpCentrifugal()
    {
        this.InitializeComponent();
    }
}
