/*
 * View model for the combustion engine drawing, which passes its fixed width of 216.13 and height
 * of 259 to the base view model along with the component and its connection mappings.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.CombustionEngines;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class CombustionEngineViewModel : MachineComponentViewModel
{
    public const double WIDTH = 216.13;
    public const double ORIENTED_SENSOR_HEIGHT = 122.0;
    public const double SENSOR_HEIGHT = 24.0;
    public const double COMPONENT_HEIGHT = 113.0;
    /// <summary>
    /// Equals SENSOR_HEIGHT + COMPONENT_HEIGHT + ORIENTED_SENSOR_HEIGHT, that is 24 + 113 + 122 =
    /// 259.
    /// </summary>
    public const double HEIGHT = 259.0;
    public const double CONNECTION_POINT_HEIGHT = 192.0;

    /// <summary>
    /// Only WIDTH and HEIGHT are used by this class itself.
    /// </summary>
    public CombustionEngineViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, CombustionEngineViewModel.WIDTH, CombustionEngineViewModel.HEIGHT, connectionDescriptorMappings)
    {
    }
}
