/*
 * Persists one value, the TCP/IP port the running server uses, to the repository's running-server
 * configuration file. The static constructor builds the persistence definition for UsedTcpIpPort
 * and registers it with a dedicated PersistanceManager along with an empty upgrade list. It also
 * registers a resource provider. Save, TryLoad and Delete then all address the same file through
 * that manager and the repository's FilesAccess.
 */
using System;




using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public class RunningServerConfiguration : IRunningServerConfiguration
    {
        #region IDefinitionCapableObject Members

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IRunningServerConfiguration Members

        public ushort UsedTcpIpPort { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// Used by the persistence factory to create an empty instance before UsedTcpIpPort is
        /// filled in from the file.
        /// </summary>
        internal RunningServerConfiguration()
        {
        }
        
        public RunningServerConfiguration(ushort usedTcpIpPort)
        {
            UsedTcpIpPort = usedTcpIpPort;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes this instance through RunningServerConfigurationPersistanceManager to the path
        /// resolved for RUNNINGSERVERCONFIGURATION_FILE, which is the path TryLoad reads and Delete
        /// removes.
        /// </summary>
        public void Save(IDataRepository dataRepository)
        {
            dataRepository.FilesAccess.SavePersistedObjectToDisk(
                RunningServerConfigurationPersistanceManager,
                this,
                dataRepository.FilesAccess.GetRelativePath(DataRepository.FilesAccess.FileIdentifier.RUNNINGSERVERCONFIGURATION_FILE));
        }

        public static void Delete(IDataRepository dataRepository)
        {
            dataRepository.FilesAccess.RemoveFile(
                dataRepository.FilesAccess.GetRelativePath(DataRepository.FilesAccess.FileIdentifier.RUNNINGSERVERCONFIGURATION_FILE));
        }

        /// <summary>
        /// Returns the loader's result unchanged. A null repository throws ArgumentNullException
        /// before any file access.
        /// </summary>
        public static bool TryLoad(IDataRepository dataRepository,
                                   out RunningServerConfiguration runningServerConfiguration)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            return dataRepository.FilesAccess.TryLoadPersistedObject(
                dataRepository.FilesAccess.GetRelativePath(DataRepository.FilesAccess.FileIdentifier.RUNNINGSERVERCONFIGURATION_FILE),
                RunningServerConfigurationPersistanceManager,
                out runningServerConfiguration);
        }

        #endregion

        #region Persistance

        public static PersistedElementDefinition<RunningServerConfiguration> PersistanceDefinition;

        public static PersistanceManager RunningServerConfigurationPersistanceManager;

        public static PackageIdentifier RunningServerConfigurationPackageIdentifier;

        /// <summary>
        /// Runs once before the type is first used, so every static member is set before Save or
        /// TryLoad can reach it.
        /// </summary>
        static RunningServerConfiguration()
        {
            string name = nameof(RunningServerConfiguration);

            IPropertyDefinition<RunningServerConfiguration>[] properties =
            {
                new ObjectDefinition<RunningServerConfiguration, UInt16>(
                    nameof(UsedTcpIpPort),
                    m => m.UsedTcpIpPort,
                    (m, v) => m.UsedTcpIpPort = v, true)
            };

            PersistanceDefinition = new PersistedElementDefinition<RunningServerConfiguration>(
                name,
                properties,
                () => new RunningServerConfiguration());
            RunningServerConfigurationPackageIdentifier =
                PackageIdentifier.CreatePackageIdentifier(new Guid("78AE3ED9-093B-41DA-B620-03D0AD108CBB"));

            // The resources are registered under the interfaces name rather than a name of their
            // own.
            ResourceManager resources = new ResourceManager(typeof(RunningServerConfiguration));
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Server.Interfaces", resources);

            RunningServerConfigurationPersistanceManager = new PersistanceManager(name);
            RunningServerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
                PersistanceDefinition);
            // The empty array registers the package with no upgrade steps.
            RunningServerConfigurationPersistanceManager.UpgradeManager.RegisterPackageUpgrade(
                RunningServerConfigurationPackageIdentifier, new IPackageUpgrade[0]);
        }

        #endregion
    }
}
