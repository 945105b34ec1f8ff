/*
 * Sizes a shaft projection view model by passing the component, its connection mappings and a
 * fixed 24 by 47 box to the shared base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;


namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Shafts
{
    public class ShaftProjectionViewModel : MachineComponentViewModel
    {
        #region Public Constants

        public const double WIDTH = 24d;
        public const double SENSOR_OFFSET = 20d;
        public const double WHITE_SPACE = 4d;
        public const double COMPONENT_HEIGHT = 23d;
        /// <summary>
        /// 47 is the literal sum 23 + 4 + 20 of COMPONENT_HEIGHT, WHITE_SPACE and SENSOR_OFFSET, so
        /// changing one of those does not change it.
        /// </summary>
        public const double HEIGHT = 47d;
        public const double CONNECTION_HEIGHT = 39d;

        #endregion Public Constants

        #region Public Constructors

        public ShaftProjectionViewModel(DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
            : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
        {
        }

        #endregion Public Constructors
    }
}
