/*
 * Registers how three connector configuration types are persisted: the base connector
 * configuration and its manual and discovered forms. Each type's PersistanceDefinition is added to
 * two registries: the one on PersistanceManager and the one on the PersistanceManager owned by
 * SettingsStore.Instance. The constants give the serialization namespace, its prefix, the schema
 * resource name and the element name for the sub data interface.
 */
using System.Resources;
using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.FileStorageSettings;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Serialization;

internal static class Persistance
{
    public const string NAMESPACE = @"ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Serialization";
    public const string NAMESPACE_PREFIX = "telvodex2devices";
    public const string FILE_NAMESPACE = @"ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Serialization.DevicesConfiguration.xsd";

    public const string SUB_DATA_INTERFACE_ELEMENT_NAME = "Telvodex2DevicesSubDataInterface";

    public static void RegisterDefinitions()
    {
        PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2ConnectorConfiguration.PersistanceDefinition);
        PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2ManualConnectorConfiguration.PersistanceDefinition);
        PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2DiscoveredConnectorConfiguration.PersistanceDefinition);

        // The same three definitions are registered again on the settings store's own registry, so
        // these elements can be handled there as well as through the first registry.
        SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2ConnectorConfiguration.PersistanceDefinition);
        SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2ManualConnectorConfiguration.PersistanceDefinition);
        SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2DiscoveredConnectorConfiguration.PersistanceDefinition);
    }
}
