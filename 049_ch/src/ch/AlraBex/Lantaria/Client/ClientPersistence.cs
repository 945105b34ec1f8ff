/*
 * Sets up one process-wide persistence manager for client configuration. The static constructor
 * builds the manager under the root node name, fixes the package identifier, registers this
 * class's resources, and then registers element definitions, a structure updater and the package
 * upgrades. Other code reaches the manager and the identifier through the two read-only
 * properties.
 */
namespace ch.AlraBex.Lantaria.Client
{
    using System;
    using System.Resources;

    using ch.AlraBex.Lantaria.Client.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Persistance.Engine;
    using ch.AlraBex.Lantaria.Resources;

    public static class ClientPersistence
    {
        #region Fields

        /// <summary>
        /// Root element name handed to the persistence manager; ConfigurationTreeModel and others
        /// in this namespace can read it because it is internal.
        /// </summary>
        internal const string ROOT_NODE_NAME = "ConfigurationPersistence";

        private static readonly PersistanceManager m_persistanceManager;

        private static readonly PackageIdentifier m_configurationMappingPackageIdentifier;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Runs once, before the first use of any static member; both fields are assigned before
        /// RegisterDefinitions is called because that method reads them.
        /// </summary>
        static ClientPersistence()
        {
            m_persistanceManager = new PersistanceManager(ROOT_NODE_NAME);

            // Package identifier
            m_configurationMappingPackageIdentifier =
                PackageIdentifier.CreatePackageIdentifier(
                    new Guid("{C52C2E6B-18A4-49f7-92CF-C9297758468B}"));

            // Create and register resource manager
            var manager = new ResourceManager(typeof(ClientPersistence));
            // ResourceManager(Type) looks up resources under this type's full name in its
            // assembly; the manager is registered under a fixed key string.
            LantariaResourceHelper.RegisterResourceProvider("{67EB5996-4A4A-4930-99C2-519CA060B4D8}", manager);

            RegisterDefinitions();
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the package identifier.</summary>
        public static PackageIdentifier PackageIdentifier => m_configurationMappingPackageIdentifier;

        /// <summary>Gets the persistance manager.</summary>
        public static PersistanceManager PersistanceManager => m_persistanceManager;

        #endregion

        #region Public Methods and Operators

        /// <summary>Registers the configuration definitions.</summary>
        public static void RegisterDefinitions()
        {
            // Each registration adds one element definition to the manager's registry.
            m_persistanceManager.ElementDefinitionRegistry.RegisterDefinition(ConfigurationCollection.PersistanceDefinition);
            m_persistanceManager.ElementDefinitionRegistry.RegisterDefinition(DataInterfaceConfigurationCollection.PersistanceDefinition);
            m_persistanceManager.ElementDefinitionRegistry.RegisterDefinition(LantariaConfigurationIdentifier.PersistanceDefinition);

            m_persistanceManager.StructureUpdaterManager.RegisterUpdater(new DalneTorConfigurationStructureUpdater());

            // The two upgrades are listed in version order, 1.0 to 1.1 and then 1.1 to 1.2, and
            // each is bound to the same package identifier as the registration.
            m_persistanceManager.UpgradeManager.RegisterPackageUpgrade(
                m_configurationMappingPackageIdentifier,
                new IPackageUpgrade[]
                {
                    new Convert1V0To1V1(m_configurationMappingPackageIdentifier),
                    new Convert1V1To1V2(m_configurationMappingPackageIdentifier)
                });
        }

        #endregion
    }
}
