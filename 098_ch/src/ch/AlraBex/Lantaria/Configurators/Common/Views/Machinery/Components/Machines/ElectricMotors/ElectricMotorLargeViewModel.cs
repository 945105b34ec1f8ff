/*
 * View model for the large electric motor drawing, sized 155 by 248 through the base constructor;
 * it is internal, so it is only visible inside its own assembly.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.ElectricMotors;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

internal class ElectricMotorLargeViewModel : MachineComponentViewModel
{
    public const double WIDTH = 155.0;
    public const double SENSOR_UP_HEIGHT = 120.0;
    public const double SENSOR_DOWN_HEIGHT = 20.0;
    public const double WHITE_SPACE = 4.0;
    public const double COMPONENT_HEIGHT = 100.0;

    /// <summary>
    /// Equals SENSOR_UP_HEIGHT + SENSOR_DOWN_HEIGHT + COMPONENT_HEIGHT plus WHITE_SPACE twice: 120
    /// + 20 + 100 + 8 = 248.
    /// </summary>
    public const double HEIGHT = 248.0;
    /// <summary>
    /// Equals SENSOR_UP_HEIGHT + WHITE_SPACE + half of COMPONENT_HEIGHT, that is 120 + 4 + 50 =
    /// 174.
    /// </summary>
    public const double CONNECTION_HEIGHT = 174.0;

    public ElectricMotorLargeViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, ElectricMotorLargeViewModel.WIDTH, ElectricMotorLargeViewModel.HEIGHT, connectionDescriptorMappings)
    {
    }
}
