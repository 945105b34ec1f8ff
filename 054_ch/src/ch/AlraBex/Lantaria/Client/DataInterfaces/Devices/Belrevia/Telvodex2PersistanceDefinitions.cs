using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    /// <summary>
    /// Names for the XML persistence of Belrevia connectors; the prefix and element name must match
    /// the reader constructor of the subsystem data interface.
    /// </summary>
    internal static class Telvodex2PersistanceDefinitions
    {
        public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Serialization";

        public const string NAMESPACE_PREFIX = "telvodex2devices";

        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Serialization.DevicesConfiguration.xsd";

        public const string SUB_DATA_INTERFACE_ELEMENT_NAME = "Telvodex2DevicesSubDataInterface";

        /// <summary>
        /// Registers the base, manual and discovered connector definitions so that each type can be
        /// persisted and read back.
        /// </summary>
        public static void RegisterDefinitions()
        {
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2ConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2ManualConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(Telvodex2DiscoveredConnectorConfiguration.PersistanceDefinition);
        }
    }
}
