using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;

public class SystemWithSlotMenuViewModel : LantariaViewModel, ISystemViewModel
{
    public SystemWithSlotMenuViewModel(IConfigurationNode node)
    {
        System = node.FindClosestParentOfType<ISystem>(ConfigurationView.Hardware);
    }

    public ISystem System { get; }
}
