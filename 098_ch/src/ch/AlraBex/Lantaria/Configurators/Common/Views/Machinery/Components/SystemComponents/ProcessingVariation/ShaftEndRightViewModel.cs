/*
 * Sizes a right shaft end view model by passing the component, its connection mappings and a fixed
 * 36 by 30 box to the shared base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;


namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.SystemComponents.ProcessingVariation
{
    public class ShaftEndRightViewModel : MachineComponentViewModel
    {
        #region Public Constants

        public const double COMPONENT_WIDTH = 12d;
        public const double SENSORS_WIDTH = 24d;

        /// <summary>
        /// 36 is the literal sum 12 + 24 of COMPONENT_WIDTH and SENSORS_WIDTH, so editing either
        /// part leaves it unchanged.
        /// </summary>
        public const double WIDTH = 36d;
        public const double HEIGHT = 30d;
        public const double CONNECTION_HEIGHT = 15d;

        #endregion Public Constants

        #region Public Constructors

        public ShaftEndRightViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
            : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
        {
        }

        #endregion Public Constructors
    }
}
