namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    public interface IProjectConfigurationSourceWithAuthentication : IProjectConfigurationSource
    {
        bool NeedsValidateAccess { get; }

        bool ValidateAccess(string username, string password);
    }
}
