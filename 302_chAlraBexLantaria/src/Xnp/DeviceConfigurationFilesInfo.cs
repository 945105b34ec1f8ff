/*
 * Holds a list of configuration files and looks them up by type, by extension, or by both; each
 * lookup returns content through an out parameter and a bool that reports whether anything
 * matched.
 */
namespace ch.AlraBex.Lantaria.Xnp;

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Represents a set of configuration files for a single configuration.
/// </summary>
public class DeviceConfigurationFilesInfo
{
    public List<ConfigurationFileInfo> Configurations { get; set; }

    public DeviceConfigurationFilesInfo()
    {
        // Starts as an empty list, so lookups on a new instance report false.
        Configurations = [];
    }

    public bool TryGetConfigurationFileContent(string configurationType,
        out string configurationFileContent)
    {
        // The type match is exact and case-sensitive, and with duplicates the first listed entry
        // wins; a matching entry whose content is null also yields false.
        configurationFileContent = Configurations.Where(x => x.ConfigurationType.Equals(configurationType))
                                                 .Select(x => x.Configuration)
                                                 .FirstOrDefault();

        return configurationFileContent is not null;
    }
    
    public bool TryGetConfigurationFileContentByExtension(string extension, string configurationType,
        out IEnumerable<string> configurationFileContents)
    {
        // The returned sequence is lazy: Any runs the query once here, and enumerating the out
        // value later runs it again against the list as it is then.
        configurationFileContents = Configurations.Where(x => x.Extension.Equals(extension) &&
                                                              x.ConfigurationType == configurationType)
                                                  .Select(x => x.Configuration);

        return configurationFileContents.Any();
    }
    
    public bool TryGetConfigurationFileContentByExtension(string extension, out IEnumerable<string> configurationFileContents)
    {
        configurationFileContents = Configurations.Where(x => x.Extension.Equals(extension))
                                                  .Select(x => x.Configuration);

        return configurationFileContents.Any();
    }

    /// <summary>
    /// Unlike the overloads above, this one keeps only the content of the first match.
    /// </summary>
    public bool TryGetConfigurationFileContentByExtension(string extension, out string configurationFileContent)
    {
        configurationFileContent = Configurations.Where(x => x.Extension.Equals(extension))
                                                 .Select(x => x.Configuration)
                                                 .FirstOrDefault();
        
        return configurationFileContent is not null;
    }
}
