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
        SelectedNode = selectedNode;
        ProjectSharedCommand = projectSharedCommand;
    }

    public IConfigurationNode SelectedNode { get; }

    public ProjectSharedCommand ProjectSharedCommand { get; }

    public ISystem System => SelectedNode?.FindClosestParentOfType<ISystem>(ConfigurationView.Hardware);
}
