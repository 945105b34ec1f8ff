using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.SteamTurbines
{
    /// <summary>
    /// View-model for the steam turbine HP/IP section in a machine configurator.
    /// </summary>
    public class SteamTurbineHpIpViewModel : MachineComponentViewModel
    {
        /// <summary>
        /// Fixed diagram size passed to the base constructor; unlike the housing expansion
        /// view-models, no processing block types are given.
        /// </summary>
        public const double WIDTH = 122;
        public const double HEIGHT = 116;
        /// <summary>
        /// Half the height: 116 / 2 = 58, the vertical middle of the component.
        /// </summary>
        public const double CONNECTION_HEIGHT = HEIGHT / 2;

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="machineComponent">DescribedMachineComponent</param>
        /// <param name="connectionDescriptorMappings">connectionDescriptorMappings</param>
        public SteamTurbineHpIpViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
            : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
        {
        }
    }

    /// <summary>
    /// View-model for the single flow steam turbine in a machine configurator.
    /// </summary>
    public class SteamTurbineSingleFlowViewModel : MachineComponentViewModel
    {
        /// <summary>
        /// Same size as SteamTurbineHpIpViewModel, so both turbine sections take equal space in the
        /// diagram.
        /// </summary>
        public const double WIDTH = 122;
        public const double HEIGHT = 116;
        /// <summary>
        /// Half the height: 116 / 2 = 58.
        /// </summary>
        public const double CONNECTION_HEIGHT = HEIGHT / 2;

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="machineComponent">DescribedMachineComponent</param>
        /// <param name="connectionDescriptorMappings">connectionDescriptorMappings</param>
        public SteamTurbineSingleFlowViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
            : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
        {
        }
    }
}
