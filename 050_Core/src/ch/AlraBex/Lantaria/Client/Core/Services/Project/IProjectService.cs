using System.Collections.Generic;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    public interface IProjectService
    {
        event EventHandler<IProjectService, ProjectStatusChangedEventArgs> ProjectStatusChanged;

        IProject Project { get; }

        ProjectStatus Status { get; }

        bool CanOpen();

        bool CanCreate();

        bool CanSave();

        bool CanSaveAs();

        bool CanClose();

        Task CreateAsync();

        Task<bool> OpenAsync(FileProjectConfigurationSource projectConfigurationSource);

        Task<IEnumerable<ResultInfo>> OpenAsync(DataInterfaceProjectConfigurationSource projectConfigurationSource, ConfigurationStatus configurationStatus);

        Task SaveAsync();

        Task SaveAsAsync(IProjectConfigurationSource projectConfigurationSource);

        Task CloseAsync();

        void SetStatusAsModified();
    }
}
