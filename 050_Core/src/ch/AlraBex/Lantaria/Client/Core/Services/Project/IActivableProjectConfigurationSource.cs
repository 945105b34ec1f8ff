using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    public interface IActivableProjectConfigurationSource : IProjectConfigurationSource
    {
        LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo { get; }

        LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo { get; }

        bool CanActivate();

        void Activate();

        bool CanRevertToActiveConfiguration();

        void RevertToActiveConfiguration();
    }
}
