using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Pumps;

/// <summary>
/// Interaction logic for PumpMultiStage.xaml
/// </summary>
public partial class PumpMultiStage : UserControl
{
    public PumpMultiStage()
    {
        // Loads the XAML layout; without this call the control stays blank.
        this.InitializeComponent();
    }
}
