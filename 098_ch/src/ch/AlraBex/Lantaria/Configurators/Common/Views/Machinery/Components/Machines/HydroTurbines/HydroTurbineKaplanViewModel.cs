/*
 * Supplies constant layout dimensions for the Kaplan hydro turbine component and hands them, with
 * the described component and connection mappings, to MachineComponentViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.HydroTurbines;

public class HydroTurbineKaplanViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 123D;
    public const double COMPONENT_HEIGHT = 160.234D;
    /// <summary>
    /// No sensor bands or white space are reserved, so the total height is the drawn body alone.
    /// </summary>
    public const double HEIGHT = COMPONENT_HEIGHT;
    /// <summary>
    /// Not derived from the height; half of 160.234 would be 80.117.
    /// </summary>
    public const double CONNECTION_HEIGHT = 79.480D;

    #endregion

    #region Construction and destruction

    public HydroTurbineKaplanViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
        
    }

    #endregion
}
