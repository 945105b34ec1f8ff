using ch.AlraBex.Lantaria.Client.Core.Services.Project;

namespace Lantaria.Configurators.Capture.Services.Definitions.Project;

public interface ICaptureProject : IProject
{
    bool CanApplyChanges();

    void ApplyChanges();

    bool CanRevertToActiveConfiguration();

    void RevertToActiveConfiguration();
}
