/*
 * Supplies constant layout dimensions for the Pelton hydro turbine component and hands width,
 * total height, the described component and the connection descriptor mappings to
 * MachineComponentViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.HydroTurbines;

public class HydroTurbinePeltonViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 41.002D;
    public const double SENSOR_DOWN_HEIGHT = 20D;
    public const double WHITE_SPACE = 4D;
    public const double COMPONENT_HEIGHT = 140.003D;
    /// <summary>
    /// One lower sensor band and one gap are stacked on the body, with no upper band.
    /// </summary>
    public const double HEIGHT = SENSOR_DOWN_HEIGHT + COMPONENT_HEIGHT + WHITE_SPACE; // = 164.003D;
    /// <summary>
    /// 70.0015 is exactly half of COMPONENT_HEIGHT.
    /// </summary>
    public const double CONNECTION_HEIGHT = 70.0015D;

    #endregion

    #region Construction and destruction

    public HydroTurbinePeltonViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    #endregion
}
