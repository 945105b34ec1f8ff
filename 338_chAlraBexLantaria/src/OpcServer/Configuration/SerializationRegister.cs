/*
 * Prepares configuration persistence for the OpcServer package so its saved configurations can be
 * read, upgraded and written. It first hands the package's chain of version upgrades to the
 * upgrade manager. It then registers the persisted element definition of each configuration type,
 * plus the PublishableType enum, in the shared element definition registry. Each call goes through
 * the ConfigurationPersistanceManager singleton, so this must run before any OpcServer
 * configuration is loaded.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.OServer.Common;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration;

public static class SerializationRegister
{
    public static void RegisterDefinitions()
    {
        // The upgrade steps are keyed by the package id, so they apply only to this package's part
        // of a saved document.
        ConfigurationPersistanceManager.Instance.UpgradeManager.RegisterPackageUpgrade(OpcServerGlobalProvider.PackageId,
            SerializationVersionConversions.GetPackagesUpgrades());

        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(ConfigurationNode.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(MappingExceptionConfiguration.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(OpcServerConfiguration.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(PublishedViewConfiguration.PersistanceDefinition);
        // The machinery and hardware definitions each embed the base PublishedViewConfiguration
        // definition, so its three properties are handled by the derived types as well.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(PublishedMachineryViewConfiguration.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(PublishedHardwareViewConfiguration.PersistanceDefinition);
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry
                                       .RegisterDefinition(UnitConfiguration.PersistanceDefinition);

        // The enum is registered under its own name, so persisted PublishableType values can be
        // mapped by name.
        ConfigurationPersistanceManager.Instance.ElementDefinitionRegistry.RegisterEnum<PublishableType>(
            "PublishableType");
    }
}
