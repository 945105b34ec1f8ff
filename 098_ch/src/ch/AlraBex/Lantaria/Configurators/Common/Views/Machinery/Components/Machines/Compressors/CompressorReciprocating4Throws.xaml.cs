using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

/// <summary>
/// Interaction logic for CompressorReciprocating4Throws.xaml
/// </summary>
public partial class CompressorReciprocating4Throws : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CompressorReciprocating4Throws"/> class.
    /// </summary>
    public CompressorReciprocating4Throws()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
