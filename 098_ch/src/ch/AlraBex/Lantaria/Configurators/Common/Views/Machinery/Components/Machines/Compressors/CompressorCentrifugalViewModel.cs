/*
 * View model for the centrifugal compressor drawing, which passes its fixed width of 155 and
 * height of 251 to the base view model along with the component and its connection mappings.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Compressors;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class CompressorCentrifugalViewModel : MachineComponentViewModel
{
    public const double ORIENTED_SENSOR_HEIGHT = 122.0;
    public const double SENSOR_HEIGHT = 24.0;
    public const double COMPONENT_HEIGHT = 105.0;
    public const double WIDTH = 155.0;
    /// <summary>
    /// Equals SENSOR_HEIGHT + COMPONENT_HEIGHT + ORIENTED_SENSOR_HEIGHT, that is 24 + 105 + 122 =
    /// 251.
    /// </summary>
    public const double HEIGHT = 251.0;
    public const double CONNECTION_POINT_HEIGHT = 188.0;

    /// <summary>
    /// Only WIDTH and HEIGHT are used by this class itself.
    /// </summary>
    public CompressorCentrifugalViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, CompressorCentrifugalViewModel.WIDTH, CompressorCentrifugalViewModel.HEIGHT, connectionDescriptorMappings)
    {
    }
}
