using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Commands;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;

public class SystemWithPropertiesViewModel : LantariaViewModel, ISystemViewModel
{
    public SystemWithPropertiesViewModel(IConfigurationNode selectedNode, ProjectSharedCommand projectSharedCommand)
    {
        System = selectedNode?.FindClosestParentOfType<ISystem>(ConfigurationView.Hardware);
    }

    public ISystem System { get; }
}
