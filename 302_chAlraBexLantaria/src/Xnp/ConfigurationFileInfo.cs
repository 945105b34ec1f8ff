namespace ch.AlraBex.Lantaria.Xnp;

/// <summary>
/// Represents a configuration file, its metadata and its actual content.
/// </summary>
public class ConfigurationFileInfo
{
    /// <summary>
    /// All three values are stored as given and never change after construction; null is not
    /// rejected.
    /// </summary>
    public string Configuration { get; }
    public string Extension { get; }
    public string ConfigurationType { get; }

    public ConfigurationFileInfo(string configurationType, string extension, string configuration)
    {
        Configuration = configuration;
        Extension = extension;
        this.ConfigurationType = configurationType;
    }
}
