using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using static ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf;

/// <summary>
/// Provider for HDF configuration
/// </summary>
internal class HdfConfigurationProvider
{

    /// <summary>
    /// The identifier of the package to load/save HDF configuration files mapping
    /// </summary>
    public static PackageIdentifier HdfConfigurationsMappingPackageIdentifier = PackageIdentifier.CreatePackageIdentifier(new Guid("{50277553-6BAD-4B49-BB7A-890329F61701}"));

    /// <summary>
    /// The persistance manager to load/save HD configuration files mapping.
    /// </summary>
    public static PersistanceManager ConfigurationFilesMappingPersistanceManager;

    /// <summary>
    /// The configuration files mapping file name
    /// </summary>
    public static string ConfigurationFilesMappingFileName;

    /// <summary>
    /// HDF configuration files directory
    /// </summary>
    public static string ConfigurationFilesDirectory;

    /// <summary>
    /// The configuration file pattern
    /// </summary>
    public static string ConfigurationFilePattern;

    /// <summary>
    /// Initializes the <see cref="HdfConfigurationProvider"/> class.
    /// </summary>
    static HdfConfigurationProvider()
    {
        // Package resources are not managed so just wrap the resource manager into the class.
        var resourceManager = new System.Resources.ResourceManager(typeof(HdfConfigurationProvider));
        // Both resource names share one resource manager, so lookups under either name resolve to
        // this assembly's resources.
        LantariaResourceHelper.RegisterResourceProvider("LantariaDataRepositoryHdf", resourceManager);
        LantariaResourceHelper.RegisterResourceProvider("LantariaDataRepositoryHd", resourceManager);
        // The element definitions below must be registered on this manager before any mapping is
        // loaded or saved, which the static constructor guarantees on first use of the class.
        ConfigurationFilesMappingPersistanceManager = new("LantariaHdfConfigurationFilesMappingPersistance");
        ConfigurationFilesMappingFileName = "ConfigurationFilesMapping.packagepart";
        ConfigurationFilesDirectory = "Configurations";
        // Matches a name of letters, digits and spaces followed by "packagepart"; the dot is
        // unescaped, so it matches any single character.
        ConfigurationFilePattern = @"([a-zA-Z0-9 ]+).packagepart";
        var elementDefinitionRegistry = ConfigurationFilesMappingPersistanceManager.ElementDefinitionRegistry;
        elementDefinitionRegistry.RegisterEnum<ConfigurationStatus>(nameof(ConfigurationStatus));
        elementDefinitionRegistry.RegisterDefinition(HdfConfigurationFileMapping.PersistanceDefinition);
        elementDefinitionRegistry.RegisterDefinition(HdfConfigurationFilesMapping.PersistanceDefinition);
        elementDefinitionRegistry.RegisterDefinition(LantariaConfigurationIdentifier.PersistanceDefinition);
        // Registers the mapping package identifier so older persisted mappings can go through the
        // upgrade manager.
        ConfigurationFilesMappingPersistanceManager.UpgradeManager.RegisterPackageUpgrade(HdfConfigurationsMappingPackageIdentifier);
    }

    /// <summary>
    /// Gets the configuration file path.
    /// </summary>
    /// <param name="revision">The revision.</param>
    /// <returns>The configuration file path </returns>
    public static string GetConfigurationFilePath(int revision)
    {
        // Revision 5 gives "Configurations/5.packagepart"; the separator is always a forward
        // slash, whatever the platform.
        return $"{ConfigurationFilesDirectory}/{revision}.packagepart";
    }

    /// <summary>
    /// Gets the configuration file path.
    /// </summary>
    /// <param name="configurationIdentifier">The configurationIdentifier.</param>
    /// <param name="revision">The revision.</param>
    /// <returns>
    /// The configuration file path
    /// </returns>
    public static string GetGatewayConfigurationFilePath(LantariaConfigurationIdentifier configurationIdentifier, int revision)
    {
        // Identifier "A" with revision 3 gives "Configurations/Config_A_3.packagepart", so gateway
        // files stay apart from plain revision files in the same directory.
        return $"{ConfigurationFilesDirectory}/Config_{configurationIdentifier.ConfigurationIdentifier}_{revision}.packagepart";
    }
}
