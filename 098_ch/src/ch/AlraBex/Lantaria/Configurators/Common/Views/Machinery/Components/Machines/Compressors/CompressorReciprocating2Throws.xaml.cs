using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

/// <summary>
/// Interaction logic for CompressorReciprocating2Throws.xaml
/// </summary>
public partial class CompressorReciprocating2Throws : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CompressorReciprocating2Throws"/> class.
    /// </summary>
    public CompressorReciprocating2Throws()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
