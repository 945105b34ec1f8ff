using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    public class SystemLayoutContainerViewModel : LantariaViewModel
    {
        public IConfigurationNode Node { get; }

        public IHardwareSystem HardwareSystem { get; }

        public SystemLayoutContainerViewModelCreatorParameters Parameters { get; }

        public SystemLayoutContainerViewModel(IConfigurationNode node, SystemLayoutContainerViewModelCreatorParameters parameters)
        {
            Node = node;
            Parameters = parameters;
            HardwareSystem = node.FindClosestParentOfType<IHardwareSystem>(ConfigurationView.Hardware);
        }
    }
}
