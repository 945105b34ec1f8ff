/*
 * Supplies constant layout dimensions for the multi-stage pump component and hands width, total
 * height, the described component and the connection descriptor mappings to
 * MachineComponentViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Pumps;

public class PumpMultiStageViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 220D;
    public const double SENSOR_UP_HEIGHT = 120D;
    public const double SENSOR_DOWN_HEIGHT = 20D;
    public const double WHITE_SPACE = 4D;
    public const double COMPONENT_HEIGHT = 88D;
    /// <summary>
    /// A tall upper sensor band, a lower band and two gaps surround the body: 120 + 20 + 88 + 2 × 4
    /// = 236.
    /// </summary>
    public const double HEIGHT = SENSOR_UP_HEIGHT + SENSOR_DOWN_HEIGHT + COMPONENT_HEIGHT + 2 * WHITE_SPACE;
    /// <summary>
    /// A literal value, not computed from the other constants.
    /// </summary>
    public const double CONNECTION_HEIGHT = 178D;

    #endregion

    #region Construction and destruction

    public PumpMultiStageViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    #endregion
}
