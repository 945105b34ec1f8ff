/*
 * Supplies constant layout dimensions for the Francis hydro turbine component and hands width,
 * total height, the described component and the connection descriptor mappings to
 * MachineComponentViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.HydroTurbines;

public class HydroTurbineFrancisViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 70.007D;
    public const double SENSOR_UP_HEIGHT = 20D;
    public const double SENSOR_DOWN_HEIGHT = 20D;
    public const double WHITE_SPACE = 4D;
    public const double COMPONENT_HEIGHT = 100D;
    /// <summary>
    /// Upper and lower sensor bands each get a gap, so two white spaces are added: 20 + 20 + 100 +
    /// 2 × 4.
    /// </summary>
    public const double HEIGHT = SENSOR_UP_HEIGHT + SENSOR_DOWN_HEIGHT + COMPONENT_HEIGHT + 2 * WHITE_SPACE; // = 148D;
    /// <summary>
    /// 74 is half of the total HEIGHT of 148, not of COMPONENT_HEIGHT.
    /// </summary>
    public const double CONNECTION_HEIGHT = 74D;

    #endregion

    #region Construction and destruction

    public HydroTurbineFrancisViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
        
    }
    #endregion
}
