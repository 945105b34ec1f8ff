/*
 * Describes a 100 by 100 add component that has no connection points, and hands its size and
 * mappings to AddComponentViewModel.
 */
using System.Linq;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.AddComponents;

public partial class AddSquare : UserControl
{
    public AddSquare()
    {
        InitializeComponent();
    }
}

public class AddSquareViewModel : AddComponentViewModel
{
    /// <summary>
    /// Both sequences are empty, so no backward or forward mappings are supplied; this one static
    /// instance is shared by every AddSquareViewModel.
    /// </summary>
    private static readonly ConnectionDescriptorMappings _connectionDescriptorMappings =
        new (Enumerable.Empty<ConnectionDescriptorMapping>(),
             Enumerable.Empty<ConnectionDescriptorMapping>());

    private const double WIDTH = 100.0;
    private const double HEIGHT = 100.0;

    public AddSquareViewModel()
        : base(WIDTH, HEIGHT, _connectionDescriptorMappings)
    {
    }


    public override string ToString()
    {
        return $"{nameof(AddSquareViewModel)}";
    }
}
