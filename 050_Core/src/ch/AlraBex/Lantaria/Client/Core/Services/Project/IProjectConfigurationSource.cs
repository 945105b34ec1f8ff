using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    public interface IProjectConfigurationSource
    {
        string Name { get; }

        void Save(IConfigurationRootNode configuration);

        bool CanSave();

        void Close();
    }
}
