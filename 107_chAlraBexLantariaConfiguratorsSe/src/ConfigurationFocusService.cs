/*
 * Moves the user interface to a focus target in two steps. If the target's node is a configuration
 * node in the current project's configuration tree, it becomes the project's selected node. The
 * actual focusing is then handed to the shared focus manager through the dispatcher at background
 * priority, so it runs after pending higher-priority UI work such as the selection update.
 */
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.UserInterface.Focus;
using ch.AlraBex.Lantaria.Configurators.ClientBase.ConfigurationFocus;
using ch.AlraBex.Lantaria.Wpf.Services;


namespace ch.AlraBex.Lantaria.Configurators.Services.UserInterface;
public class ConfigurationFocusService : IConfigurationFocusService
{
    private readonly IProjectService _projectService;
    private readonly IApplicationEnvironmentService _applicationEnvironmentService;

    public ConfigurationFocusService(IProjectService projectService, IApplicationEnvironmentService applicationEnvironmentService)
    {
        _projectService = projectService;
        _applicationEnvironmentService = applicationEnvironmentService;
    }
    public void FocusTarget(ConfigurationFocusTarget target)
    {
        //Check if target node needs to be selected
        if (target.Node is IConfigurationNode sNode)
        {
            // A node whose Root differs from the project's configuration root is not selected, but
            // focusing is still dispatched.
            if (sNode.Root == _projectService.Project.Configuration.Root)
            {
                _projectService.Project.SelectedNode = sNode;
            }
        }
        //Focus config to Focus with dispatcher
        _applicationEnvironmentService.DispatcherInvoke(() => ConfigurationFocusManager.Instance.FocusTarget(target), System.Windows.Threading.DispatcherPriority.Background);
    }
}
