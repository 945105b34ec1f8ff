using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ICaptureProject = Lantaria.Configurators.Capture.Services.Definitions.Project.ICaptureProject;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;

public interface ICaptureProjectService : IProjectService
{
    event EventHandler<ICaptureProjectService, EventArgs<bool>> IsPendingChangesToApplyToActiveConfigurationChanged;

    new ICaptureProject Project { get; }

    bool IsPendingChangesToApplyToActiveConfiguration { get; }

    Task<IEnumerable<ResultInfo>> OpenAsync(DataInterfaceProjectConfigurationSource projectConfigurationSource);

    Task ApplyChangesAsync();

    bool CanApplyChanges();

    Task RevertToActiveConfigurationAsync();

    bool CanRevertToActiveConfiguration();
}
