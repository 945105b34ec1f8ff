/*
 * Registers the persistence definitions of the XMC connector configuration types with the shared
 * element definition registry, so that the persistence manager knows these element types. The
 * constants hold the XML namespace and sub data interface element name under which XMC data is
 * serialized.
 */
using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal static class XmcDefinitionsRegister
    {
        #region Constants

        /// <summary>
        /// XmcDataInterface passes the same string literal to its base constructors rather than
        /// this constant, so changing the value here means changing it there too.
        /// </summary>
        public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Serialization";
        /// <summary>
        /// Must stay equal to the element name literal in XmcDataInterface's base constructor
        /// calls.
        /// </summary>
        public const string SUB_DATA_INTERFACE_ELEMENT_NAME = "XmcCardSubDataInterface";

        #endregion

        public static void RegisterDefinitions()
        {
           // Nine registrations: the plain XMC configuration, then a Manual and a Discovered
           // definition for each of the Xmc, Xmcc, Xmcv and Xmcvs types.
           PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmccManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmccDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcvManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcvDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcvsManualDataInterfaceConnectorConfiguration.PersistanceDefinition);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(XmcvsDiscoveredDataInterfaceConnectorConfiguration.PersistanceDefinition);
        }
    }
}
