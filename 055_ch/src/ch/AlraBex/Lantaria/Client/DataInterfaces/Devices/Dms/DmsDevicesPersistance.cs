/*
 * Gathers the XML persistence constants for DMS device configurations and registers the
 * persistence definitions of the connector configuration hierarchy with the shared element
 * definition registry. The hierarchy runs from the common DMS base through the manual and
 * discovered bases to the six concrete Xmsi, Xstat and Xtran variants.
 */
using ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms
{
    internal static class DmsDevicesPersistance
    {
        public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Serialization";
        public const string NAMESPACE_PREFIX = "dmsdevices";
        /// <summary>
        /// Names the XSD file under NAMESPACE that describes the serialized DMS device
        /// configuration.
        /// </summary>
        public const string FILE_NAMESPACE = @"ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Dms.Serialization.DmsDevicesConfiguration.xsd";

        public const string SUB_DATA_INTERFACE_ELEMENT_NAME = "DmsDevicesSubDataInterface";

        /// <summary>
        /// Registers the nine definitions with the PersistanceManager registry in one pass, base
        /// types before the concrete ones.
        /// </summary>
        public static void RegisterDefinitions()
        {
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmsiDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmsiDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XstatDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XstatDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XtranDmsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XtranDmsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
        }
    }
}
