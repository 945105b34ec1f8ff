/*
 * Defines two view-models, one for the HP/IP housing expansion and one for the single-flow housing
 * expansion, with identical sizes and identical constructor arguments. Each constructor passes the
 * component, its width, its component height and the connection mappings to the single-or-dual
 * processing base. It also passes an empty first node-type sequence, the housing expansion
 * processing block as the single option and the differential housing expansion processing block as
 * the dual option.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines
{
    /// <summary>
    /// View-model for the Aggregator: Housing expansion in a machine configurator.
    /// </summary>
    public class SteamTurbineHpIpHousingExpansionViewModel : MachineComponentWithSingleOrDualProcessingViewModel
    {
        /// <summary>
        /// Handed to the base constructor as the component's width.
        /// </summary>
        public const double WIDTH = 148;
        /// <summary>
        /// This value, not HEIGHT, is the height handed to the base constructor.
        /// </summary>
        public const double COMPONENT_HEIGHT = 142.49001;
        /// <summary>
        /// Holds the same value as COMPONENT_HEIGHT but is not passed to the base.
        /// </summary>
        public const double HEIGHT = 142.49001;
        /// <summary>
        /// Half the height, 142.49001 / 2 = 71.245005, which is the vertical midpoint of the
        /// component.
        /// </summary>
        public const double CONNECTION_HEIGHT = HEIGHT / 2;

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="machineComponent">DescribedMachineComponent</param>
        /// <param name="connectionDescriptorMappings">connectionDescriptorMappings</param>
        public SteamTurbineHpIpHousingExpansionViewModel(
            DescribedMachineComponent machineComponent,
            ConnectionDescriptorMappings connectionDescriptorMappings)
            : base(machineComponent, WIDTH, COMPONENT_HEIGHT, connectionDescriptorMappings, 
                   Enumerable.Empty<ConfigurationNodeType>(), 
                   new[] { ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock },
                   new[] { ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock })
        {
        }
    }

    /// <summary>
    /// View-model for the Aggregator: Housing expansion in a machine configurator.
    /// </summary>
    public class SteamTurbineSingleFlowHousingExpansionViewModel : MachineComponentWithSingleOrDualProcessingViewModel
    {
        /// <summary>
        /// Matches the HP/IP variant, so both expansions are drawn at the same size.
        /// </summary>
        public const double WIDTH = 148;
        public const double COMPONENT_HEIGHT = 142.49001;
        public const double HEIGHT = 142.49001;
        /// <summary>
        /// Half the height, 71.245005, the same midpoint as in the HP/IP variant.
        /// </summary>
        public const double CONNECTION_HEIGHT = HEIGHT / 2;

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="machineComponent">DescribedMachineComponent</param>
        /// <param name="connectionDescriptorMappings">connectionDescriptorMappings</param>
        public SteamTurbineSingleFlowHousingExpansionViewModel(
            DescribedMachineComponent machineComponent,
            ConnectionDescriptorMappings connectionDescriptorMappings)
            : base(machineComponent, WIDTH, COMPONENT_HEIGHT, connectionDescriptorMappings,
                   Enumerable.Empty<ConfigurationNodeType>(),
                   new[] { ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock },
                   new[] { ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock })
        {
        }
    }
}
