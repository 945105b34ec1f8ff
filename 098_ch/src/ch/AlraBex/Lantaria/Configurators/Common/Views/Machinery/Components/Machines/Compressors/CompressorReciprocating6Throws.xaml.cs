using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

/// <summary>
/// Interaction logic for CompressorReciprocating6Throws.xaml
/// </summary>
public partial class CompressorReciprocating6Throws : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CompressorReciprocating6Throws"/> class.
    /// </summary>
    public CompressorReciprocating6Throws()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
