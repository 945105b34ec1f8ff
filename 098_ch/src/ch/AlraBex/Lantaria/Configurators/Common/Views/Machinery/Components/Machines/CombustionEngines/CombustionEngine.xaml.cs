using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.CombustionEngines;

/// <summary>
/// Interaction logic for CombustionEngine.xaml
/// </summary>
public partial class CombustionEngine : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CombustionEngine"/> class.
    /// </summary>
    public CombustionEngine()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
