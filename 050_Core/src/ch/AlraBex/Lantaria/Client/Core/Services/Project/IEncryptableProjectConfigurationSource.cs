namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    public interface IEncryptableProjectConfigurationSource : IProjectConfigurationSource
    {
        string EncryptionPassword { get; set; }

        bool IsEncrypted { get; }
    }
}
