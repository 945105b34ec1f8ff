/*
 * Holds the server's persisted configuration: a reference clock configuration, a global
 * configuration and a host configuration. It writes the whole set back to disk whenever the clock
 * or global part reports a change. Load reads the server configuration file; when nothing can be
 * loaded, it builds defaults with an instance name derived from the data source name. Change
 * events can save only after Load has attached the repository. The setter helpers move event
 * subscriptions from the old child object to the new one, and the persistence setters use them, so
 * objects created while loading are watched too.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Settings;
using System.ComponentModel;
using System.Resources;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public class ServerConfiguration : IServerConfiguration, IDefinedObject
    {
        #region IDefinitionCapableObject Members

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region IServerConfiguration Members

        public IReferenceClockConfiguration ClockConfiguration { get; set; }

        public IServerGlobalConfiguration GlobalConfiguration => _globalConfiguration;

        public HostConfiguration HostConfiguration { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Private, so instances come only from Load or from the persistence factory. These
        /// defaults are replaced by the loaded values when a file exists.
        /// </summary>
        private ServerConfiguration()
        {
            SetReferenceClockConfiguration(new ReferenceClockConfiguration());
            SetServerGlobalConfiguration(new ServerGlobalConfiguration());
            HostConfiguration = new HostConfiguration();
        }

        public static ServerConfiguration Load(IServerDataRepository dataRepository)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            if (!dataRepository.FilesAccess.TryLoadPersistedObject(
                    dataRepository.FilesAccess.GetRelativePath(DataRepository.FilesAccess.FileIdentifier.SERVERCONFIGURATION_FILE),
                    CoreManagerConfigurationPersistanceManager,
                    out ServerConfiguration serverConfiguration))
            {
                // Instance name was not loaded from file, because the file didn't exist; Give it a name derived from the data source name
                serverConfiguration = new ServerConfiguration();
                // The object initializer sets InstanceName before SetServerGlobalConfiguration
                // subscribes, so this assignment triggers no save. A save would throw here because
                // _dataRepository is not set yet. The default global configuration from the
                // constructor is unsubscribed and replaced.
                serverConfiguration.SetServerGlobalConfiguration(
                    new ServerGlobalConfiguration
                    {
                        InstanceName =
                            LantariaServerUtilEx.SanitizeServerInstanceName(dataRepository.Identifier.DataSourceName)
                    });
            }

            // Set on both paths. Until this line runs, the change handlers throw
            // InvalidOperationException.
            serverConfiguration._dataRepository = dataRepository;

            return serverConfiguration;
        }

        /// <summary>
        /// Saves the whole configuration with a backup. The lock stops change events on several
        /// threads from writing the file at the same time.
        /// </summary>
        private void SaveServerConfiguration()
        {
            lock (_dataRepositoryFileAccessLock)
            {
                _dataRepository.FilesAccess.SavePersistedObjectToDiskWithBackup(
                    CoreManagerConfigurationPersistanceManager,
                    this,
                    _dataRepository.FilesAccess.GetRelativePath(DataRepository.FilesAccess.FileIdentifier.SERVERCONFIGURATION_FILE));
            }
        }

        /// <summary>
        /// Unsubscribes the previous object before the swap, so a replaced clock configuration no
        /// longer triggers saves. Null is accepted and leaves nothing subscribed.
        /// </summary>
        private void SetReferenceClockConfiguration(IReferenceClockConfiguration referenceClockConfiguration)
        {
            if (ClockConfiguration != null)
            {
                ClockConfiguration.ReferenceClockSettingsChanged -= OnReferenceClockSettingsChanged;
            }

            ClockConfiguration = referenceClockConfiguration;

            if (ClockConfiguration != null)
            {
                ClockConfiguration.ReferenceClockSettingsChanged += OnReferenceClockSettingsChanged;
            }
        }

        private void SetServerGlobalConfiguration(IServerGlobalConfiguration serverGlobalConfiguration)
        {
            if (_globalConfiguration != null)
            {
                _globalConfiguration.ConfigurationChanged -= OnGlobalConfigurationConfigurationChanged;
            }

            // The as-cast keeps only ServerGlobalConfiguration instances. Any other
            // IServerGlobalConfiguration leaves the field null, and GlobalConfiguration then
            // returns null.
            _globalConfiguration = serverGlobalConfiguration as ServerGlobalConfiguration;

            if (_globalConfiguration != null)
            {
                _globalConfiguration.ConfigurationChanged += OnGlobalConfigurationConfigurationChanged;
            }
        }

        /// <summary>
        /// Any clock settings change rewrites the full configuration file, not just the clock part.
        /// </summary>
        private void OnReferenceClockSettingsChanged(ReferenceClockSettings obj)
        {
            if (_dataRepository == null)
            {
                throw new InvalidOperationException($"IServerDataRepository needs to be set to end {nameof(ServerConfiguration)} instance of changes to persistence file");
            }
            SaveServerConfiguration();
        }

        private void OnGlobalConfigurationConfigurationChanged(object sender, EventArgs e)
        {
            if (_dataRepository == null)
            {
                throw new InvalidOperationException($"IServerDataRepository needs to be set to end {nameof(ServerConfiguration)} instance of changes to persistence file");
            }
            SaveServerConfiguration();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Persisted through a DictionaryDefinition whose add callback uses Dictionary.Add, which
        /// throws ArgumentException on a duplicate key.
        /// </summary>
        private readonly Dictionary<string, bool> _usedComponents = new Dictionary<string, bool>();

        private readonly object _dataRepositoryFileAccessLock = new object();
        private IDataRepository _dataRepository;
        private ServerGlobalConfiguration _globalConfiguration;

        #endregion

        #region Persistance

        public static PersistedElementDefinition<ServerConfiguration> PersistanceDefinition;

        public static PersistanceManager CoreManagerConfigurationPersistanceManager;

        public static PackageIdentifier CoreManagerConfigurationPackageIdentifier;

        /// <summary>
        /// Registers the definitions of the three child configuration types with the same manager,
        /// so it can read and write the nested objects within one file. The resources are
        /// registered under both the Common and the Interfaces names.
        /// </summary>
        static ServerConfiguration()
        {
            string name = nameof(ServerConfiguration);

            IPropertyDefinition<ServerConfiguration>[] properties =
            {
                new ObjectDefinition<ServerConfiguration, IReferenceClockConfiguration>(
                    nameof(ClockConfiguration),
                    m => m.ClockConfiguration,
                    (m, v) => m.SetReferenceClockConfiguration(v),
                    true),
                new ObjectDefinition<ServerConfiguration, IServerGlobalConfiguration>(
                    nameof(GlobalConfiguration),
                    m => m.GlobalConfiguration,
                    (m, v) => m.SetServerGlobalConfiguration(v),
                    true),
                new ObjectDefinition<ServerConfiguration, HostConfiguration>(
                    nameof(HostConfiguration),
                    m => m.HostConfiguration,
                    (m, v) => m.HostConfiguration = v,
                    true),
                    
                new DictionaryDefinition<ServerConfiguration, string, bool>(
                    nameof(_usedComponents),
                    m => m._usedComponents, (m, k, v) => m._usedComponents.Add(k, v), (n, k) => n._usedComponents.Remove(k))
            };

            PersistanceDefinition = new PersistedElementDefinition<ServerConfiguration>(name,
                                                                                        properties,
                                                                                        () => new ServerConfiguration());
            CoreManagerConfigurationPackageIdentifier = PackageIdentifier.CreatePackageIdentifier(
                new Guid("b58e5394-2df0-454e-ab19-ef54c54cda73"));

            ResourceManager resources = new ResourceManager(typeof(ServerConfiguration));
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Server.Common", resources);
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Server.Interfaces", resources);

            CoreManagerConfigurationPersistanceManager = new PersistanceManager(name);
            CoreManagerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
                PersistanceDefinition);
            CoreManagerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
                ReferenceClockConfiguration.PersistanceDefinition);
            CoreManagerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
                ServerGlobalConfiguration.PersistanceDefinition);
            CoreManagerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(
                HostConfiguration.PersistanceDefinition);
            CoreManagerConfigurationPersistanceManager.UpgradeManager.RegisterPackageUpgrade(
                CoreManagerConfigurationPackageIdentifier, new IPackageUpgrade[0]);
        }

        #endregion
    }

    /// <summary>
    /// Derives from Bindable and stores InstanceName through GetValue and SetValue. The
    /// HandleAfterNewValueSet override turns a new InstanceName into ConfigurationChanged, which
    /// ServerConfiguration answers by saving.
    /// </summary>
    public class ServerGlobalConfiguration : Bindable, IServerGlobalConfiguration
    {
        public ServerGlobalConfiguration()
        {
        }

        public event EventHandler ConfigurationChanged;

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Returns the backing dictionary itself as a read-only view, so callers see later changes.
        /// </summary>
        public IReadOnlyDictionary<Guid, bool> ComponentsStarted => _componentsStarted;

        public string InstanceName
        {
            get { return GetValue<string>(nameof(InstanceName)); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Assigned only by the persistence setter.
        /// </summary>
        public string NtpServer { get; private set; }

        /// <summary>
        /// If InstallNumber is 3 and InstanceName is "Main", the prefix is "3_Main"; a null
        /// InstanceName gives "3_".
        /// </summary>
        public string ServerPrefix
        {
            get { return TemporaryUtils.InstallNumber + "_" + InstanceName; }
        }

        /// <summary>
        /// Raises ConfigurationChanged only when the flag is new or different. For example, a first
        /// call with (id, false) adds false and raises the event, and a second identical call does
        /// nothing. It is also the persistence add callback, so loading entries can raise the
        /// event.
        /// </summary>
        public void SetComponentStarted(Guid coreComponentIdentifier, bool started)
        {
            if (!_componentsStarted.TryGetValue(coreComponentIdentifier, out bool isStarted) || isStarted != started)
            {
                _componentsStarted[coreComponentIdentifier] = started;
                ConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Used as the dictionary remove callback. It marks the stored flag as stopped instead of
        /// removing the key, and does nothing for an unknown key.
        /// </summary>
        private void SetComponentStopped(Guid coreComponentIdentifier)
        {
            if (_componentsStarted.TryGetValue(coreComponentIdentifier, out bool isStarted) && isStarted)
            {
                _componentsStarted[coreComponentIdentifier] = false;
                ConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // Changes to other Bindable properties do not raise ConfigurationChanged.
            if (propertyName == nameof(InstanceName))
            {
                ConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private readonly Dictionary<Guid, bool> _componentsStarted = new Dictionary<Guid, bool>();

        #region Persistance

        public static PersistedElementDefinition<ServerGlobalConfiguration> PersistanceDefinition;

        /// <summary>
        /// Persisted additions to ComponentsStarted go through SetComponentStarted and removals
        /// through SetComponentStopped, so loading follows the same change rules as direct callers.
        /// </summary>
        static ServerGlobalConfiguration()
        {
            string name = nameof(ServerGlobalConfiguration);

            IPropertyDefinition<ServerGlobalConfiguration>[] properties =
            {
                new DictionaryDefinition<ServerGlobalConfiguration, Guid, bool>(
                    nameof(ComponentsStarted),
                    m => m.ComponentsStarted,
                    (m, k, v) => m.SetComponentStarted(k, v),
                    (n, k) => n.SetComponentStopped(k)),
                new ObjectDefinition<ServerGlobalConfiguration, string>(
                    nameof(InstanceName),
                    m => m.InstanceName,
                    (m, v) => m.InstanceName = v,
                    true),
                new ObjectDefinition<ServerGlobalConfiguration, string>(
                    nameof(NtpServer),
                    m => m.NtpServer,
                    (m, v) => m.NtpServer = v,
                    true)
            };

            PersistanceDefinition = new PersistedElementDefinition<ServerGlobalConfiguration>(name,
                                                                                              properties,
                                                                                              () =>
                                                                                                  new
                                                                                                      ServerGlobalConfiguration
                                                                                                          ());
        }

        #endregion
    }
}
