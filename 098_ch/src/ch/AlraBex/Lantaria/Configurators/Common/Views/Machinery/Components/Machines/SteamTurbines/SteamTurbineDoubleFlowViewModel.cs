/*
 * Gives the double-flow steam turbine component a constant 122 by 116 size with no sensor bands
 * and passes it, with the described component and connection mappings, to
 * MachineComponentViewModel.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines;

public class SteamTurbineDoubleFlowViewModel: MachineComponentViewModel
{
    #region Constants

    public const double WIDTH = 122D;
    public const double HEIGHT = 116D;
    /// <summary>
    /// Half of HEIGHT, so 58.
    /// </summary>
    public const double CONNECTION_HEIGHT = HEIGHT * 0.5D;

    #endregion

    #region Construction and destruction

    public SteamTurbineDoubleFlowViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
        
    }

    #endregion
}
