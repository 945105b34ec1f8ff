/*
 * View model for the four-throw reciprocating compressor drawing, which shares its heights with
 * the two-throw variant but is wider at 148.505.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class CompressorReciprocating4ThrowsViewModel : MachineComponentViewModel
{
    /// <summary>
    /// Private, unlike the width in the two-throw view model, so it cannot be read from outside
    /// this class.
    /// </summary>
    private const double WIDTH = 148.505;
    public const double COMPONENT_HEIGHT = 300.043;
    public const double SENSORS_HEIGHT = 24.0;
    /// <summary>
    /// Equals COMPONENT_HEIGHT plus SENSORS_HEIGHT twice: 300.043 + 48 = 348.043.
    /// </summary>
    public const double HEIGHT = 348.043;
    /// <summary>
    /// Equals half of HEIGHT, so it sits at mid-height of the drawing.
    /// </summary>
    public const double CONNECTION_POINT_HEIGHT = 174.0215;

    public CompressorReciprocating4ThrowsViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, CompressorReciprocating4ThrowsViewModel.WIDTH, CompressorReciprocating4ThrowsViewModel.HEIGHT, connectionDescriptorMappings)
    {
    }
}
