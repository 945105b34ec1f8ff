using ch.AlraBex.Lantaria.Client.Core.Services.Project;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;

public interface IProtectProject : IProject
{
}
