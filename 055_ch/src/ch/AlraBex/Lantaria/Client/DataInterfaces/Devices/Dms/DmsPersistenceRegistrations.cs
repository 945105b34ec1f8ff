/*
 * Holds the names used when DMS data interface settings are serialized as XML, and registers their
 * persistence definitions. RegisterDefinitions registers nine connector configuration definitions:
 * the generic, manual and discovered DMS configurations plus manual and discovered variants for
 * Xmsi, Xstat and Xtran. Each definition is registered twice, once with the client persistence
 * manager and once with the file storage settings store's manager. An element type can only be
 * handled by a registry that received its definition.
 */
using static ch.AlraBex.Lantaria.Client.ClientPersistence;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal static class DmsPersistenceRegistrations
    {
        /// <summary>
        /// XML namespace string for the serialized DMS device configuration elements, paired with
        /// NAMESPACE_PREFIX when those elements are written.
        /// </summary>
        public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Serialization";

        public const string NAMESPACE_PREFIX = "dmsdevices";

        public const string SUB_DATA_INTERFACE_ELEMENT_NAME = "DmsDevicesSubDataInterface";

        /// <summary>
        /// Names a .xsd file placed under the same serialization namespace.
        /// </summary>
        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Serialization.DmsDevicesConfiguration.xsd";

        public static void RegisterDefinitions()
        {
            // Register the configuration definitions.
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsDataInterfaceConnectorConfiguration.PersistanceDefinition);
            // PersistanceManager here is reached through the static import of ClientPersistence.
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmsiDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmsiDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XstatDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XstatDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XtranDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XtranDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);

            // Register the configuration definitions.
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsDataInterfaceConnectorConfiguration.PersistanceDefinition);
            // This second block mirrors the first with the same nine definitions. When a connector
            // configuration type is added or removed, both blocks need the change, or one store
            // will not know the element. Unlike the device registrations, the Xstat variants are
            // included here.
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmsiDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmsiDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XstatDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XstatDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XtranDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            FileStorageSettings.SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XtranDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
        }
    }
}
