using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;

public interface IProtectProjectService : IProjectService
{
    new IProtectProject Project { get; }

    Task<bool> DuplicateAsync(FileProjectConfigurationSource projectConfigurationSource);

    Task ExportAsync(IConfigurationExporter configurationExporter);

    bool CanExport();

    Task SaveProjectSourceFileAsync(string fileName);

    Task<bool> EncryptProjectSourceFileAsync(string fileName);

    bool CanEncryptProjectSourceFile();

    Task DecryptFileProjectSourceFileAsync();

    bool CanDecryptProjectSourceFile();
}
