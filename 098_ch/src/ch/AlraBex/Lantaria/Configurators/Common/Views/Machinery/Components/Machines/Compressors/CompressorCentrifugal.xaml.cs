using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

/// <summary>
/// Interaction logic for CompressorCentrifugal.xaml
/// </summary>
public partial class CompressorCentrifugal : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CompressorCentrifugal"/> class.
    /// </summary>
    public CompressorCentrifugal()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
