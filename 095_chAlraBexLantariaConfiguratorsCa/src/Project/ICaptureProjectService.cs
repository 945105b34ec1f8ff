using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ICaptureProject = Lantaria.Configurators.Capture.Services.Definitions.Project.ICaptureProject;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;

public interface ICaptureProjectService : IProjectService
{
    event EventHandler<ICaptureProjectService, EventArgs<bool>> IsPendingChangesToApplyToActiveConfigurationChanged;

    new ICaptureProject Project { get; }

    bool IsPendingChangesToApplyToActiveConfiguration { get; }

    Task ApplyChangesAsync();

    bool CanApplyChanges();

    Task RevertToActiveConfigurationAsync();

    bool CanRevertToActiveConfiguration();
}
