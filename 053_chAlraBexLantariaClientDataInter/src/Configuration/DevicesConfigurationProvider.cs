/*
 * The provider builds a configuration by having every sub-system interface fill one shared
 * configuration object in parallel. The result is cached until a sub-interface raises
 * ConfigurationChanged. Callers enter through GetActiveConfiguration, which under _lock runs
 * ReloadConfiguration; that in turn runs ReadConfiguration and then raises ConfigurationLoaded.
 * Change notifications arrive without taking _lock. They meet the readers only through the
 * volatile _configurationModified flag, the interlocked revision counter and _versionInfo. The
 * next Get call after a change therefore triggers a full re-read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Common.Configuration;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration
{
    /// <summary>
    /// Read-only configuration provider. It assembles one LantariaConfiguration from several sub-system
    /// data interfaces in parallel and caches it until a sub-interface reports a change. Write,
    /// history and gateway operations are unsupported or return nothing.
    /// </summary>
    public class DevicesConfigurationProvider : BaseProvider, IConfigurationProvider
    {

        #region Events

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> CurrentConfigurationChanged;

        public event EventHandler<IConfigurationProvider, EventArgs<IEnumerable<LantariaConfigurationIdentifier>,
                IEnumerable<LantariaConfigurationIdentifier>>> GatewayConfigurationsAddedOrRemoved;

        /// <summary>
        /// Raised only after a read that finishes without an exception. It is raised while _lock is
        /// held, so handlers run inside the lock.
        /// </summary>
        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfiguration>> ConfigurationLoaded;

        /// <summary>
        /// Sub-interface conflicts reach this event only while a read is running. Outside
        /// ReadConfiguration the forwarding handler is detached.
        /// </summary>
        public event EventHandler<IDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> ActiveConfigurationChanged;

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo,
                LantariaConfigurationIdentifier>> GatewayActiveConfigurationChanged;

        #endregion

        #region Private fields

        /// <summary>
        /// Written through the out parameters, and only at the end of a read that completes. A
        /// failed read leaves the previous values in place.
        /// </summary>
        private IEnumerable<ResultInfo> _resultMessages;
        private IConfigurationSourceMetadata _deviceConfigurationSourceMetadata;

        private readonly IDevicesDataInterface _dataInterface;
        private readonly IEnumerable<ISubSystemDevicesDataInterface> _subDataInterfaces;

        /// <summary>
        /// Set by OnConfigurationChanged, which may run on another thread, and by a failed read.
        /// All access goes through Volatile.
        /// </summary>
        private bool _configurationModified;
        /// <summary>
        /// Null until the first read. Each read replaces it with a new default object before the
        /// sub-interfaces fill it.
        /// </summary>
        private LantariaConfiguration _configuration;
        private LantariaConfigurationVersionInfo _versionInfo;
        /// <summary>
        /// Changes only through Interlocked.Increment, and only when
        /// _incrementConfigurationRevision is true; otherwise it stays 0. For example, two change
        /// events move it from 0 to 2.
        /// </summary>
        private int _configurationRevision;
        private readonly bool _incrementConfigurationRevision;
        private readonly bool _getProtectionConfigurationOnly;

        private static readonly Logger _logger = LoggerProvider.GetLogger("DevicesConfigurationProvider");
        /// <summary>
        /// Serializes the Get calls and the read they may start. Change handlers do not take it.
        /// </summary>
        private readonly object _lock = new object();
        #endregion

        #region Properties

        /// <summary>
        /// Becomes true after the first completed read, and nothing in this class sets it back.
        /// </summary>
        internal bool ConfigurationRead { get; private set; } = false;

        /// <summary>
        /// Active and current version info are the same value. It is refreshed after each read and
        /// on each change event.
        /// </summary>
        LantariaConfigurationVersionInfo IConfigurationProvider.ActiveConfigurationVersionInfo => _versionInfo;

        LantariaConfigurationVersionInfo IConfigurationProvider.CurrentConfigurationVersionInfo => _versionInfo;

        bool IConfigurationProvider.IsWritingSupported => false;

        public IDataInterface DataInterface => _dataInterface;

        public IEnumerable<IOperationInfo> GettingConfigurationOperations
        {
            get
            {
                lock(_lock)
                {
                    // SelectMany is deferred, so the lock covers only building the query. The
                    // sub-interfaces' ReadingOperations are enumerated later, outside _lock.
                    return _subDataInterfaces.SelectMany(i => i.ReadingOperations);
                }
            }
        }

        #endregion

        #region ctor
        internal DevicesConfigurationProvider(IDevicesDataInterface dataInterface,
                                              IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces,
                                              bool incrementConfigurationRevision,
                                              bool getProtectionConfigurationOnly) : base(dataInterface)
        {
            _dataInterface = dataInterface;
            _subDataInterfaces = subDataInterfaces;
            _incrementConfigurationRevision = incrementConfigurationRevision;
            _getProtectionConfigurationOnly = getProtectionConfigurationOnly;


            // Subscribes once for the provider's lifetime. subDataInterfaces is enumerated again
            // in every read, so it must give the same items each time it is enumerated.
            foreach(var subDataInterface in _subDataInterfaces)
            {
                subDataInterface.ConfigurationChanged += OnConfigurationChanged;
            }
        }

        #endregion

        #region Methods

        public void SetConfigurationEntityProvider(IConfigurationEntityProvider entityProvider) { }

        /// <summary>
        /// Reloads only if nothing is cached or a change was flagged. Otherwise it returns the
        /// cached configuration with the results and metadata of the last read. Exceptions from the
        /// read propagate to the caller.
        /// </summary>
        public LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results,
                                                       out IConfigurationSourceMetadata deviceMetadata,
                                                       CancellationToken cancellationToken = default(CancellationToken))
        {
            lock(_lock)
            {
                ReloadConfiguration(cancellationToken);
                results = _resultMessages;
                deviceMetadata = _deviceConfigurationSourceMetadata;
                return _configuration;
            }
        }

        public LantariaConfiguration GetCurrentConfiguration(out IEnumerable<ResultInfo> results)
        {
            // Same path as GetActiveConfiguration, with the device metadata discarded and no
            // cancellation token.
            return GetActiveConfiguration(out results, out var _);
        }

        /// <summary>
        /// Never starts a read; it only checks the cached configuration. For example, if the cached
        /// revision is 3, a request for 3 returns it and a request for 2 returns null. The results
        /// of the last read are returned in both cases.
        /// </summary>
        public LantariaConfiguration GetConfiguration(int revision, out IEnumerable<ResultInfo> results)
        {
            lock(_lock)
            {
                if(_configuration != null && _configuration.Revision == revision)
                {
                    results = _resultMessages;
                    return _configuration;
                }
                results = _resultMessages;
                return null;
            }
        }

        /// <summary>
        /// No gateway configurations exist here, whatever identifiers are requested.
        /// </summary>
        public IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations()
        {
            return Enumerable.Empty<LantariaConfigurationContainer>();
        }

        public IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurations)
        {
            return Enumerable.Empty<LantariaConfigurationContainer>();
        }

        void IConfigurationProvider.SaveCurrentConfiguration(LantariaConfiguration currentConfiguration, bool overwrite)
        {
            throw new NotSupportedException();
        }

        void IConfigurationProvider.ActivateCurrentConfiguration()
        {
            throw new NotSupportedException();
        }

        bool IConfigurationProvider.AcquireWriteLock()
        {
            throw new NotSupportedException();
        }

        bool IConfigurationProvider.ReleaseWriteLock()
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            throw new NotSupportedException();
        }

        public void RevertToActiveConfiguration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing. Staleness is tracked only through the sub-interfaces' ConfigurationChanged
        /// events.
        /// </summary>
        public void HandleConfigurationChanged() {}

        public override void Dispose() { }
        #endregion

        #region Private methods

        private void ReloadConfiguration(CancellationToken cancellationToken)
        {
            // Cache hit: a configuration exists and no change has been flagged since the read
            // began.
            if(_configuration != null && !Volatile.Read(ref _configurationModified))
            {
                return;
            }
            try
            {
                ReadConfiguration(out _resultMessages, out _deviceConfigurationSourceMetadata, cancellationToken);
            }
            catch
            {
                // ReadConfiguration has already cleared the flag and replaced _configuration with
                // a partly filled object. Re-setting the flag makes the next call read again
                // rather than return that object as cached.
                Volatile.Write(ref _configurationModified, true);
                throw;
            }
            NotifyConfigurationLoaded(_configuration);
        }

        private void ReadConfiguration(out IEnumerable<ResultInfo> results, out IConfigurationSourceMetadata configurationSourceMetadata,
                                       CancellationToken cancellationToken)
        {
            // A fresh configuration, stamped with the current revision, replaces the cached one
            // before reading. The sub-interfaces fill it concurrently.
            // Cleared before the read, so a change reported during the read marks it stale again.
            Volatile.Write(ref _configurationModified, false);
            _configuration = LantariaConfigurationHelper.GetNewDefaultConfiguration(_configurationRevision);

            _logger.Information("Reading whole device configuration");
            // Concurrent bags because the parallel bodies below add results and metadata at the
            // same time.
            var messages = new ConcurrentBag<ResultInfo>();
            var metadata = new ConcurrentBag<DeviceMetadata>();
            try
            {
                // The conflict handler is attached only for the duration of the read. The finally
                // block detaches it even when a body throws or is cancelled.
                foreach(var devicesDataInterface in _subDataInterfaces)
                {
                    devicesDataInterface.ConfigurationConflict += OnSubSystemDeviceDataInterfaceConfigurationConflict;
                }

                // All bodies write into the same _configuration. Parallel.ForEach wraps body
                // exceptions in an AggregateException, which ReloadConfiguration rethrows. The
                // token is passed only to each body, not to the loop itself.
                Parallel.ForEach(_subDataInterfaces,
                                          devicesSubDataInterface =>
                                          {
                                              devicesSubDataInterface.ReadConfigurationAndUpdateSubDataInterfaces(_configuration,
                                                                                                                  messages,
                                                                                                                  metadata,
                                                                                                                  _dataInterface
                                                                                                                          .HandleDevicesConfigurationConflicts,
                                                                                                                  _getProtectionConfigurationOnly,
                                                                                                                  cancellationToken);
                                          });
            }
            finally
            {
                foreach(var devicesDataInterface in _subDataInterfaces)
                {
                    devicesDataInterface.ConfigurationConflict -= OnSubSystemDeviceDataInterfaceConfigurationConflict;
                }
            }

            // Runs only after every sub-interface has finished its part, so each one sees the full
            // configuration.
            if(_dataInterface.StartDataInterfacesDrivers)
            {
                foreach(var devicesDataInterface in _subDataInterfaces)
                {
                    devicesDataInterface.HandleFullConfigurationLoaded();
                }
            }

            // All returns true for an empty bag, so a read with no messages logs the success line.
            if(messages.All(r => r.Result == Result.Information))
            {
                _logger.Information("Device configuration reloaded and set to revision {revision}", _configurationRevision);
            }
            else
            {
                // Joins the non-information messages with a newline and "- ". The first message
                // carries no prefix, so two warnings A and B log as "A", newline, "- B".
                _logger.Warning("Device configuration reloaded with warnings: {messages}", string.Join(Environment.NewLine + "- ",
                                                                                                       messages.Where(r => r.Result != Result.Information)
                                                                                                               .Select(r => r.Message).ToArray()));
            }
            _versionInfo = new LantariaConfigurationVersionInfo(_configurationRevision, DateTime.UtcNow);

            ConfigurationRead = true;
            // The bag itself is handed out as the results. It is also stored as _resultMessages
            // through the out parameter.
            results = messages;
            configurationSourceMetadata = new DeviceConfigurationSourceMetadata
            {
                    DeviceMetadata = metadata,
            };
        }

        private void NotifyConfigurationLoaded(LantariaConfiguration configuration)
        {
            ConfigurationLoaded?.Invoke(this, new EventArgs<LantariaConfiguration>(configuration));
        }
        /// <summary>
        /// Runs on the sub-interface's thread without _lock. With incrementing enabled, revision 4
        /// becomes 5. The stale flag is then set and both change events are raised with the same
        /// new version info, so the next Get call re-reads.
        /// </summary>
        private void OnConfigurationChanged(ISubSystemDevicesDataInterface sender, EventArgs args)
        {
            if(_incrementConfigurationRevision)
            {
                Interlocked.Increment(ref _configurationRevision);
            }
            _logger.Information("Xmc configuration changed; Configuration revision is now {configurationRevision}", _configurationRevision);

            Volatile.Write(ref _configurationModified, true);
            _versionInfo = new LantariaConfigurationVersionInfo(_configurationRevision, DateTime.UtcNow);

            CurrentConfigurationChanged?.Invoke(this, new EventArgs<LantariaConfigurationVersionInfo>(_versionInfo));
            ActiveConfigurationChanged?.Invoke(this, new EventArgs<LantariaConfigurationVersionInfo>(_versionInfo));
        }
        private void OnSubSystemDeviceDataInterfaceConfigurationConflict(ISubSystemDevicesDataInterface sender,
                                                                         ConfigurationConflictEventArgs args)
        {
            // Forwarded with this provider's DataInterface as sender in place of the
            // sub-interface.
            ConfigurationConflict?.Invoke(DataInterface, args);
        }

        #endregion
    }
}
