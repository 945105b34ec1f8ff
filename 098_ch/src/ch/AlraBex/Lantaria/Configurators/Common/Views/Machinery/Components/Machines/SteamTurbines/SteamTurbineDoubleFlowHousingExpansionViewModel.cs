/*
 * Gives the double-flow steam turbine housing-expansion component a constant size and passes it to
 * the MachineComponentWithSingleOrDualProcessingViewModel base together with three node-type
 * sequences: an empty one, a one-element collection holding the housing-expansion processing block
 * type, and another holding the differential housing-expansion processing block type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines;

public class SteamTurbineDoubleFlowHousingExpansionViewModel: MachineComponentWithSingleOrDualProcessingViewModel
{
    #region Constants

    public const double WIDTH = 148D;
    public const double COMPONENT_HEIGHT = 142.49001;
    public const double HEIGHT = COMPONENT_HEIGHT;
    /// <summary>
    /// Half of COMPONENT_HEIGHT, about 71.245, since no sensor bands are reserved.
    /// </summary>
    public const double CONNECTION_HEIGHT = COMPONENT_HEIGHT * 0.5D;

    #endregion

    #region Construction and destruction

    /// <summary>
    /// Enumerable.Empty is why System.Linq is imported.
    /// </summary>
    public SteamTurbineDoubleFlowHousingExpansionViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings, Enumerable.Empty<ConfigurationNodeType>(), [ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock], [ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock])
    {
        
    }

    #endregion
}
