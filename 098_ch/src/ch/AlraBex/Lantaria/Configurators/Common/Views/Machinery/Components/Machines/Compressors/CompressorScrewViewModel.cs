/*
 * View model for the screw compressor drawing, which passes its fixed width of 128 and height of
 * 228.029 to the base view model along with the component and its connection mappings.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

using Connections;

public class CompressorScrewViewModel : MachineComponentViewModel
{
    public const double WIDTH = 128.0;
    public const double ORIENTED_SENSOR_HEIGHT = 122.0;
    public const double SENSOR_HEIGHT = 24.0;
    public const double COMPONENT_HEIGHT = 82.029;
    /// <summary>
    /// Equals SENSOR_HEIGHT + COMPONENT_HEIGHT + ORIENTED_SENSOR_HEIGHT, that is 24 + 82.029 + 122
    /// = 228.029.
    /// </summary>
    public const double HEIGHT = 228.029;
    /// <summary>
    /// Equals ORIENTED_SENSOR_HEIGHT plus half of COMPONENT_HEIGHT: 122 + 41.0145 = 163.0145.
    /// </summary>
    public const double CONNECTION_POINT_HEIGHT = 163.0145;

    public CompressorScrewViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, CompressorScrewViewModel.WIDTH, CompressorScrewViewModel.HEIGHT, connectionDescriptorMappings)
    {
    }
}
