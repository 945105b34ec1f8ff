/*
 * Supplies constant layout dimensions for the toothed-wheel shaft component and hands width, total
 * height, the described component and the connection descriptor mappings to
 * MachineComponentViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;


namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts;

public class ShaftToothedWheelViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 24D;
    public const double SENSOR_OFFSET = 20D;
    public const double COMPONENT_HEIGHT = 30D;
    public const double WHITE_SPACE = 4D;
    /// <summary>
    /// Sensor offset, body and one gap are stacked: 20 + 30 + 4 = 54.
    /// </summary>
    public const double HEIGHT = SENSOR_OFFSET + COMPONENT_HEIGHT + WHITE_SPACE;
    /// <summary>
    /// 39 equals SENSOR_OFFSET + WHITE_SPACE + half of COMPONENT_HEIGHT, that is 20 + 4 + 15.
    /// </summary>
    public const double CONNECTION_HEIGHT = 39D;

    #endregion

    #region Construction and destruction
    public ShaftToothedWheelViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
    #endregion
}
