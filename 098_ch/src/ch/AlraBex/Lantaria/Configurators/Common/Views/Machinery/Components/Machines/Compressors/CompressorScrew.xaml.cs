using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

/// <summary>
/// Interaction logic for CompressorScrew.xaml
/// </summary>
public partial class CompressorScrew : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CompressorScrew"/> class.
    /// </summary>
    public CompressorScrew()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
