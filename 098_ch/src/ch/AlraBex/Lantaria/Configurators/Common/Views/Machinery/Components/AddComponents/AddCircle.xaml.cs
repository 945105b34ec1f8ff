/*
 * Describes a 32 by 32 add component with one backward and one forward connection point, neither
 * tied to a connection descriptor, and hands its size and mappings to AddComponentViewModel.
 */
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.AddComponents;

public partial class AddCircle : UserControl
{
    public AddCircle()
    {
        InitializeComponent();
    }
}

public class AddCircleViewModel : AddComponentViewModel
{
    private const double WIDTH = 32.0;
    private const double HEIGHT = 32.0;

    /// <summary>
    /// The offsets sit 10 outside each side at mid-height: backward x = -10, forward x = 32 + 10 =
    /// 42, and y = 32 / 2 = 16.
    /// </summary>
    private static readonly ConnectionDescriptorMappings _connectionDescriptorMappings =
        new(
            new ConnectionDescriptorMapping[]
            {
                new(connectionDescriptor: null, -10.0, 16.0),
            },
            new ConnectionDescriptorMapping[]
            {
                new(connectionDescriptor: null, 42.0, 16.0),
            });

    public AddCircleViewModel()
        : base(WIDTH, HEIGHT, _connectionDescriptorMappings)
    {
    }


    public override string ToString()
    {
        return $"{nameof(AddCircleViewModel)}";
    }
}
