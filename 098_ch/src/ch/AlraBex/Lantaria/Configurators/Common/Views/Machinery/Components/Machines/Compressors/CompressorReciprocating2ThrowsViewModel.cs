/*
 * View model for the two-throw reciprocating compressor drawing, which passes a width of 106 and a
 * height of 348.043 to the base view model along with the component and its connection mappings.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class CompressorReciprocating2ThrowsViewModel : MachineComponentViewModel
{
    public const double WIDTH = 106.0;
    public const double COMPONENT_HEIGHT = 300.043;
    public const double SENSORS_HEIGHT = 24.0;
    /// <summary>
    /// Equals COMPONENT_HEIGHT plus SENSORS_HEIGHT twice: 300.043 + 2 × 24 = 348.043.
    /// </summary>
    public const double HEIGHT = 348.043;
    /// <summary>
    /// Equals half of HEIGHT (348.043 / 2), which is also SENSORS_HEIGHT plus half of
    /// COMPONENT_HEIGHT.
    /// </summary>
    public const double CONNECTION_POINT_HEIGHT = 174.0215;

    public CompressorReciprocating2ThrowsViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, CompressorReciprocating2ThrowsViewModel.WIDTH, CompressorReciprocating2ThrowsViewModel.HEIGHT, connectionDescriptorMappings)
    {
    }
}
