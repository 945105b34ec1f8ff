/*
 * Holds the fixed names and the single persistence manager used to store the configuration files
 * mapping, and builds the archive paths of configuration files. The static constructor sets every
 * property and registers the resource manager under two names. It also registers the element
 * definitions the mapping tree needs and a package upgrade entry for the mapping package
 * identifier.
 */
using System;
using System.Resources;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DataRepository.Hda;

internal class HdaConfigurationProvider
{
    /// <summary>
    /// Persistance manager used to save/restore the configuration files mapping
    /// </summary>
    public static PersistanceManager ConfigurationFilesMappingPersistanceManager { get; }

    public static PackageIdentifier HdaConfigurationsMappingPackageIdentifier = PackageIdentifier.CreatePackageIdentifier (new Guid ("C1F7153F-E0E7-415C-8E85-175681916DE8"));

    public static string ConfigurationFilesMappingFileName { get; }

    public static string ConfigurationFilesDirectory { get; }

    public static string ConfigurationFilePattern { get; }

    /// <summary>
    /// Runs once, before the first access to any member, so every property is set before other code
    /// reads it.
    /// </summary>
    static HdaConfigurationProvider ()
    {
        var resourceManager = new ResourceManager (typeof (HdaConfigurationProvider));
        LantariaResourceHelper.RegisterResourceProvider (typeof (ConfigurationAccessResources).FullName!, resourceManager);
        LantariaResourceHelper.RegisterResourceProvider (typeof (HdaConfigurationProvider).FullName!, resourceManager);

        ConfigurationFilesMappingPersistanceManager = new PersistanceManager ("ConfigurationFilesMappingPersistanceManager");
        ConfigurationFilesMappingFileName = "Mapping.xml";
        ConfigurationFilesDirectory = "Configs";
        ConfigurationFilePattern = "Config*.xml";
        // All three definitions are registered because the mapping tree holds file mappings as
        // values and configuration identifiers as keys, and the manager needs a definition for
        // each type it writes or reads.
        ConfigurationFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition (HdaConfigurationFileMapping.PersistanceDefinition);
        ConfigurationFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition (HdaConfigurationFilesMapping.PersistanceDefinition);
        ConfigurationFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition (LantariaConfigurationIdentifier.PersistanceDefinition);
        ConfigurationFilesMappingPersistanceManager.UpgradeManager.RegisterPackageUpgrade (HdaConfigurationsMappingPackageIdentifier, null);
    }

    public static string GetConfigurationFilePath (int revision)
    {
        // Revision 12 gives Configs\Config12.xml, with a backslash separator; the gateway path
        // below uses forward slashes.
        return $@"{ConfigurationFilesDirectory}\Config{revision}.xml";
    }

    public static string GetGatewayConfigurationFilePath(LantariaConfigurationIdentifier configurationIdentifier, int revision)
    {
        return $@"{ConfigurationFilesDirectory}/{configurationIdentifier.ConfigurationIdentifier}/Config{revision}.xml";
    }
}
