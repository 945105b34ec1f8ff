/*
 * Supplies constant layout dimensions for a rectangle-shaped machine component and passes the
 * described component, its width, its total height and the connection descriptor mappings to the
 * MachineComponentViewModel base constructor.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generic;

public class RectangleViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 120D;
    public const double SENSOR_DOWN_HEIGHT = 20D;
    public const double WHITE_SPACE = 4D;
    public const double COMPONENT_HEIGHT = 82D;
    /// <summary>
    /// Only one white space gap is counted, because this shape defines a lower sensor band but no
    /// upper one.
    /// </summary>
    public const double HEIGHT = SENSOR_DOWN_HEIGHT + COMPONENT_HEIGHT + WHITE_SPACE; // = 106D;
    /// <summary>
    /// 41 is half of COMPONENT_HEIGHT; it is not passed to the base constructor.
    /// </summary>
    public const double CONNECTION_HEIGHT = 41D;

    #endregion

    #region Construction and destruction

    public RectangleViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    #endregion
}
