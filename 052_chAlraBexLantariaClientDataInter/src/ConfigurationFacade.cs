/*
 * Keeps the active configurations reported by a set of configuration providers, each registered
 * under a data interface identifier, and feeds every stored configuration into one
 * ConfigurationMerger so callers can read a single merged configuration and look up merged or
 * source entities. Adding providers subscribes to their change events, creates a per-provider
 * status object and pulls their main and gateway configurations. Provider events later refresh the
 * stored configurations and the merger. ActiveConfigurationChanged is raised once the lock is
 * released. A recursive reader-writer lock guards the dictionaries and collection, while status
 * updates run as background tasks that GetActiveConfiguration waits for and clears before it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Threading;
using JetBrains.Annotations;
using ResultInfo = ch.AlraBex.Lantaria.ResultInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    /// <summary>
    /// Providers receive this instance through SetConfigurationEntityProvider when added and get
    /// null back when removed, so they can resolve entities through the
    /// IConfigurationEntityProvider members below.
    /// </summary>
    [PublicAPI]
    public class ConfigurationFacade : IDisposable, IConfigurationEntityProvider
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("ConfigurationFacade");

        /// <summary>
        /// Configurations added through AddConfiguration also go to the merger, and assigning
        /// ActiveConfigurations rebuilds the merger from the new collection, so both hold the same
        /// configurations. Refresh methods additionally lock on this object as a monitor, which is
        /// separate from _lock.
        /// </summary>
        private ConfigurationCollection _activeConfigurations = new ConfigurationCollection();
        /// <summary>
        /// At most one provider per identifier; AddConfigurationProviders skips identifiers already
        /// present here.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, IConfigurationProvider> _configurationProviders = new Dictionary<IDataInterfaceIdentifier, IConfigurationProvider>();
        /// <summary>
        /// Result infos from the latest main-configuration fetch of each interface;
        /// GetActiveConfiguration flattens all of them into one sequence.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, IEnumerable<ResultInfo>> _activeConfigurationResultInfos = new Dictionary<IDataInterfaceIdentifier, IEnumerable<ResultInfo>>();
        /// <summary>
        /// Status of fetching each provider's main configuration. Keys follow
        /// _configurationProviders: added and removed together, and rekeyed together in
        /// HandleDataInterfaceIdentifierChanged.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, OperationInfo> _gettingConfigurationOperations = new Dictionary<IDataInterfaceIdentifier, OperationInfo>();

        /// <summary>
        /// Recursion is allowed so a thread that already holds the lock can enter it again instead
        /// of getting a LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Status-update tasks queued by SetOperationStatusAsync, guarded by its own monitor rather
        /// than _lock, and drained by GetActiveConfiguration.
        /// </summary>
        private readonly List<Task> _operationInfoNotificationTasks = new List<Task>();

        /// <summary>
        /// Status of the merge step; GettingConfigurationOperations shows it only when more than
        /// one provider is registered.
        /// </summary>
        private readonly OperationInfo _mergeConfigurationOperationInfo;
        private readonly ConfigurationMerger _configurationMerger = new ConfigurationMerger();

        public event EventHandler<ConfigurationFacade, EventArgs> ActiveConfigurationChanged;

        public ConfigurationFacade()
        {
            _mergeConfigurationOperationInfo = new OperationInfo(Properties.Resources.OperationInfoMergeConfigurations);
        }

        public ConfigurationCollection ActiveConfigurations
        {
            // Returns the live collection, not a snapshot, so changes made through it later are
            // not covered by this read lock.
            get
            {
                _lock.EnterReadLock();
                try
                {
                    return _activeConfigurations;
                }
                finally
                {
                    _lock.ExitReadLock();
                }
            }
            set
            {
                // Replacing the collection and rebuilding the merger under one write lock keeps
                // any reader from seeing a collection that disagrees with the merger.
                _lock.EnterWriteLock();
                try
                {
                    _activeConfigurations = value;
                    RestoreConfigurationMergerConfigurations(value);
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
        }

        public IEnumerable<IOperationInfo> GettingConfigurationOperations
        {
            get
            {
                _lock.EnterReadLock();
                try
                {
                    // With two providers this yields three entries, the two fetch operations
                    // followed by the merge operation. With one provider it yields one entry, and
                    // with none an empty array. ToArray takes a snapshot so callers can enumerate
                    // after the lock is released.
                    var gettingConfigurationOperationsArray = _gettingConfigurationOperations.Count > 1
                        ? _gettingConfigurationOperations.Values.Concat(new[] {_mergeConfigurationOperationInfo}).ToArray()
                        : _gettingConfigurationOperations.Values.ToArray(); // No need to add the merge operation if there is only one.


                    return gettingConfigurationOperationsArray;
                }
                finally
                {
                    _lock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Merges under the read lock and flattens the per-interface result lists; providers with 2
        /// and 1 results give 3 results. Then waits for every queued status task before returning.
        /// </summary>
        public LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results)
        {
            _lock.EnterReadLock();
            LantariaConfiguration mergedConfiguration;
            try
            {
                mergedConfiguration = GetMergedConfiguration();

                results = _activeConfigurationResultInfos.Values.SelectMany(r => r).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }

            // Waiting happens outside _lock, so the read lock is not held while blocking. Once it
            // returns, the Finished or Error status queued by this merge, along with any earlier
            // queued updates, has been applied. Clearing keeps the list from growing.
            lock (_operationInfoNotificationTasks)
            {
                foreach (var operationInfoNotificationTask in _operationInfoNotificationTasks)
                {
                    operationInfoNotificationTask.Wait();
                }
                _operationInfoNotificationTasks.Clear();
            }

            return mergedConfiguration;
        }

        /// <summary>
        /// Unsubscribes from each provider and forgets the providers and their status objects. The
        /// active collection, the result infos and the merger are left as they are, and queued
        /// status tasks are dropped without being waited for.
        /// </summary>
        public void Dispose()
        {
            _lock.EnterReadLock();
            try
            {
                _configurationProviders.Values.ForEach(UnregisterConfigurationProviderEvents);

                _configurationProviders.Clear();
                _gettingConfigurationOperations.Clear();
            }
            finally
            {
                _lock.ExitReadLock();
            }

            lock (_operationInfoNotificationTasks)
            {
                _operationInfoNotificationTasks.Clear();
            }
        }

        /// <summary>
        /// Only identifiers not yet registered are added, and when none are new the method returns
        /// without raising the event. The filter checks only already registered identifiers, so the
        /// same new identifier twice in one call makes Dictionary.Add throw.
        /// </summary>
        public void AddConfigurationProviders(IEnumerable<(IDataInterfaceIdentifier DataInterfaceIdentifier, IConfigurationProvider ConfigurationProvider)> dataInterfaceIdentifiersAndProviders)
        {
            // The upgradeable read lock lets the duplicate check run alongside readers and
            // upgrades to a write lock only when there is something to add.
            _lock.EnterUpgradeableReadLock();
            try
            {
                var newConfigurationProviders = dataInterfaceIdentifiersAndProviders.Where(i => !_configurationProviders.ContainsKey(i.DataInterfaceIdentifier)).ToList();
                if (!newConfigurationProviders.Any())
                {
                    return;
                }

                _lock.EnterWriteLock();
                try
                {
                    foreach (var (dataInterfaceIdentifier, configurationProvider) in newConfigurationProviders)
                    {
                        configurationProvider.SetConfigurationEntityProvider(this);
                        _configurationProviders.Add(dataInterfaceIdentifier, configurationProvider);
                        // The status object must exist before RefreshMainActiveConfiguration,
                        // which fetches it with the indexer and would otherwise throw
                        // KeyNotFoundException.
                        _gettingConfigurationOperations.Add(dataInterfaceIdentifier, new OperationInfo(string.Format(Properties.Resources.OperationInfoGetConfigFromDataSource, dataInterfaceIdentifier.UniqueName)));

                        RegisterConfigurationProviderEvents(configurationProvider);

                        // Fetch failures are logged here, so one failing provider does not stop
                        // the remaining ones from being added. The main configuration is fetched
                        // before the gateway configurations.
                        try
                        {
                            RefreshMainActiveConfiguration(dataInterfaceIdentifier, configurationProvider);
                            RefreshGatewayActiveConfiguration(dataInterfaceIdentifier, configurationProvider);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Cannot get active configuration.");
                        }
                    }
                }
                finally
                {
                    _lock.ExitWriteLock();
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }

            // Raised after both locks are released, and only when at least one provider was new.
            NotifyActiveConfigurationChanged();
        }

        /// <summary>
        /// Each identifier is handled in two independent steps. A registered provider is detached
        /// and forgotten. Then any configurations stored under that interface are removed even if
        /// no provider was registered. The event is raised even when nothing matched.
        /// </summary>
        public void RemoveConfigurationProvider(IEnumerable<IDataInterfaceIdentifier> dataInterfaceIdentifiers)
        {
            _lock.EnterWriteLock();
            try
            {
                foreach (var dataInterfaceIdentifier in dataInterfaceIdentifiers)
                {
                    if (_configurationProviders.TryGetValue(dataInterfaceIdentifier, out var provider))
                    {
                        UnregisterConfigurationProviderEvents(provider);

                        _gettingConfigurationOperations.Remove(dataInterfaceIdentifier);
                        _configurationProviders.Remove(dataInterfaceIdentifier);
                        provider.SetConfigurationEntityProvider(null);
                    }

                    if (_activeConfigurations.TryGetConfigurationsIdentifiers(dataInterfaceIdentifier, out var configurationIdentifiers))
                    {
                        _activeConfigurations.RemoveConfigurations(dataInterfaceIdentifier);

                        // A configuration identifier still held by another interface stays in the
                        // merger. If interfaces A and B both hold X and only A holds Y, removing A
                        // keeps X and passes only Y to HandleConfigurationRemoved.
                        var notRemovedConfigIdentifiers = configurationIdentifiers.Where(i =>
                            _activeConfigurations.GetDataInterfaceIdentifiersForConfigurationIdentifier(i).Any())
                            .ToArray();

                        var configurationsRemoved = configurationIdentifiers.Except(notRemovedConfigIdentifiers).ToArray();
                        if (configurationsRemoved.Any())
                            _configurationMerger.HandleConfigurationRemoved(configurationsRemoved);
                    }

                    // Dropping the result infos stops GetActiveConfiguration from reporting them
                    // for the removed interface.
                    _activeConfigurationResultInfos.Remove(dataInterfaceIdentifier);
                }
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            NotifyActiveConfigurationChanged();
        }

        /// <summary>
        /// All three dictionaries and the collection are rekeyed under one write lock, so no reader
        /// sees them under mixed keys. The merger is left as it is; this class only ever passes it
        /// configuration identifiers.
        /// </summary>
        internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
        {
            _lock.EnterWriteLock();
            try
            {
                _configurationProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
                _activeConfigurationResultInfos.MoveItemsSafely(oldIdentifier, newIdentifier);
                _gettingConfigurationOperations.MoveItemsSafely(oldIdentifier, newIdentifier);

                _activeConfigurations.UpdateDataInterfaceIdentifier(oldIdentifier, newIdentifier);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal void HandleConnectionRecovered(IDataInterface dataInterface)
        {
            // The connection to the edge/gateway was broken and has now been recovered.
            // The host will restart so very likely the active config version will also
            // change. We want to inform the SM's ConfigFacade about this changed version,
            // even before a (auto-)download was performed in some other module (since
            // that might not be in place at this point)..

            var interfaceIdentifier = dataInterface.Identifier;
            // The provider is queried before any lock is taken, so these calls never run while
            // _lock is held.
            var mainConfig = dataInterface.ConfigurationProvider.GetActiveConfiguration(out var resultInfos, out _);
            var gwConfigs = dataInterface.ConfigurationProvider.GetActiveGatewayConfigurations();

            bool configChanged = false;
            _lock.EnterUpgradeableReadLock();
            try
            {
                // configMergeOk is true if the main merge or any gateway merge returns true. With
                // |= every gateway is still merged after a true result, so main false, gateway 1
                // true, gateway 2 false gives true. Only the merger is updated here, not the
                // active collection.
                bool configMergeOk = _configurationMerger.HandleNewConfiguration(dataInterface.ConfigurationIdentifier, mainConfig);
                if (gwConfigs != null)
                {
                    foreach (var gwContainer in gwConfigs)
                    {
                        configMergeOk |= _configurationMerger.HandleNewConfiguration(gwContainer);
                    }
                }

                if (configMergeOk)
                {
                    _lock.EnterWriteLock();
                    try
                    {
                        // The indexer overwrites an existing entry, whereas Add would throw
                        // because the interface may already have results stored.
                        _activeConfigurationResultInfos[interfaceIdentifier] = resultInfos;

                        configChanged = true;
                    }
                    finally
                    {
                        _lock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _lock.ExitUpgradeableReadLock();
            }

            // The event is raised only when at least one merge reported true.
            if (configChanged)
            {
                NotifyActiveConfigurationChanged();
            }
        }

        /// <summary>
        /// These three lookups read entities per interface from the active collection, while the
        /// Get*Entity methods below read from the merger.
        /// </summary>
        public bool TryGetDataEntityForDataInterfaceIdentifier(IDataInterfaceIdentifier interfaceIdentifier, Guid id, Guid subId, out IDataEntity dataEntity)
        {
            return _activeConfigurations.TryGetDataEntityForDataInterfaceIdentifier(interfaceIdentifier, id, subId, out dataEntity);
        }

        public bool TryGetEventEntityForDataInterfaceIdentifier(IDataInterfaceIdentifier interfaceIdentifier, ILantariaEventEntityIdentifier eventEntityIdentifier, out ILantariaEventEntity eventEntity)
        {
            return _activeConfigurations.TryGetEventEntityForDataInterfaceIdentifier(interfaceIdentifier, eventEntityIdentifier, out eventEntity);
        }

        public bool TryGetStateEntityForDataInterfaceIdentifier(IDataInterfaceIdentifier interfaceIdentifier, ILantariaStateEntityIdentifier stateEntityIdentifier, out ILantariaStateEntity stateEntity)
        {
            return _activeConfigurations.TryGetStateEntityForDataInterfaceIdentifier(interfaceIdentifier, stateEntityIdentifier, out stateEntity);
        }

        /// <summary>
        /// Looks up the merged entity by id. Any subId other than the main marker selects a
        /// sub-entity, and the null-conditional operator returns null when the id is unknown.
        /// </summary>
        public IDataEntity GetDataEntity(Guid id, Guid subId, int revision)
        {
            var dataEntity = _configurationMerger.GetMergedDataEntity(id);
            return !subId.Equals(DataEntitySubIdProvider.MainDataEntity) ? dataEntity?.GetSubDataEntity<IDataEntity>(subId) : dataEntity;
        }

        public IDataEntity GetSourceDataEntity(ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            // A missing source entity is logged and gives null. Otherwise the same main-or-sub
            // selection as in GetDataEntity applies.
            if (!_configurationMerger.TryGetSourceDataEntity(dataEntityIdentifier.Id, out var sourceDataEntity))
            {
                _logger.Warning($"Could not find requested data entity (during download) {dataEntityIdentifier}");
                return null;
            }

            return !dataEntityIdentifier.SubId.Equals(DataEntitySubIdProvider.MainDataEntity)
                ? sourceDataEntity.GetSubDataEntity<IDataEntity>(dataEntityIdentifier.SubId)
                : sourceDataEntity;
        }

        /// <summary>
        /// Event and state entities are returned as the merger gives them, with no sub-entity
        /// selection.
        /// </summary>
        public ILantariaEventEntity GetEventEntity(Guid nodeId, int revision, Guid definitionId)
        {
            return _configurationMerger.GetMergedEventEntity(nodeId, definitionId);
        }

        public ILantariaEventEntity GetSourceEventEntity(ILantariaEventEntityIdentifier eventEntityIdentifier)
        {
            if (!_configurationMerger.TryGetSourceEventEntity(eventEntityIdentifier, out var eventEntity))
            {
                _logger.Warning($"Could not find requested event entity (during download) {eventEntityIdentifier}");
                return null;
            }
            return eventEntity;
        }

        public ILantariaStateEntity GetStateEntity(Guid nodeId, int revision)
        {
            return _configurationMerger.GetMergedStateEntity(nodeId);
        }

        public ILantariaStateEntity GetSourceStateEntity(ILantariaStateEntityIdentifier stateEntityIdentifier)
        {
            if (!_configurationMerger.TryGetSourceStateEntity(stateEntityIdentifier, out var stateEntity))
            {
                _logger.Warning($"Could not find requested state entity (during download) {stateEntityIdentifier}");
                return null;
            }
            return stateEntity;
        }

        private void RestoreConfigurationMergerConfigurations(ConfigurationCollection value)
        {
            // The merger is cleared first so configurations from the previous collection do not
            // linger. Only the configuration identifiers are passed on, so a configuration held
            // under two interfaces is handed to the merger twice.
            _configurationMerger.Clear();

            foreach (var dataInterfaceIdentifierConfigurationsPair in value)
            {
                foreach (var configurationIdentifierConfigurationPair in dataInterfaceIdentifierConfigurationsPair.Value)
                {
                    _configurationMerger.HandleNewConfiguration(configurationIdentifierConfigurationPair.Key, configurationIdentifierConfigurationPair.Value);
                }
            }
        }

        private void RefreshGatewayActiveConfiguration(IDataInterfaceIdentifier interfaceIdentifier, IConfigurationProvider configurationProvider)
        {
            // Exceptions are logged here, so callers never see them, and a null list adds nothing.
            try
            {
                var configurationEntries = configurationProvider.GetActiveGatewayConfigurations();
                lock (_activeConfigurations)
                {
                    if (configurationEntries != null)
                    {
                        foreach (var configurationEntry in configurationEntries)
                        {
                            AddConfiguration(interfaceIdentifier, configurationEntry.Identifier, configurationEntry.Configuration);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Cannot get active gateway configurations.");
            }
        }

        private void RefreshSpecificGatewayActiveConfiguration(IDataInterfaceIdentifier interfaceIdentifier, IConfigurationProvider configurationProvider, LantariaConfigurationIdentifier configurationIdentifier)
        {
            try
            {
                // Same as RefreshGatewayActiveConfiguration but asks the provider only for the one
                // given gateway configuration.
                var configurationEntries = configurationProvider.GetActiveGatewayConfigurations(new[] {configurationIdentifier});
                lock (_activeConfigurations)
                {
                    if (configurationEntries != null)
                    {
                        foreach (var configurationEntry in configurationEntries)
                        {
                            AddConfiguration(interfaceIdentifier, configurationEntry.Identifier, configurationEntry.Configuration);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Cannot get active gateway configurations.");
            }
        }

        /// <summary>
        /// Queues InProgress, fetches, stores the results and configuration, then queues Finished
        /// or Error. A provider exception leaves newConfiguration null and gives Error. A null
        /// configuration returned without an exception is still stored along with its results, but
        /// the status is also Error.
        /// </summary>
        private void RefreshMainActiveConfiguration(IDataInterfaceIdentifier interfaceIdentifier, IConfigurationProvider configurationProvider)
        {
            var gettingConfigurationOperation = _gettingConfigurationOperations[interfaceIdentifier];

            SetOperationStatusAsync(gettingConfigurationOperation, OperationStatus.InProgress);
            LantariaConfiguration newConfiguration = null;
            try
            {
                newConfiguration = configurationProvider.GetActiveConfiguration(out var results, out _);
                lock (_activeConfigurations)
                {
                    // Dictionary.Add throws if results for this interface are already stored. The
                    // exception is logged and the configuration is not stored, which is why the
                    // change handler removes the entry first.
                    _activeConfigurationResultInfos.Add(interfaceIdentifier, results);
                    AddConfiguration(interfaceIdentifier, configurationProvider.DataInterface.ConfigurationIdentifier, newConfiguration);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Cannot get active configuration.");
            }

            if (newConfiguration == null)
            {
                _logger.Warning($"The active configuration for the data interface '{interfaceIdentifier}' could not be found.");
                SetOperationStatusAsync(gettingConfigurationOperation, OperationStatus.Error);
            }
            else
            {
                SetOperationStatusAsync(gettingConfigurationOperation, OperationStatus.Finished);
            }
        }

        /// <summary>
        /// Every stored configuration goes to both the collection and the merger, which keeps the
        /// two in step.
        /// </summary>
        private void AddConfiguration(IDataInterfaceIdentifier interfaceIdentifier, LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration)
        {
            _activeConfigurations.AddConfiguration(interfaceIdentifier, configurationIdentifier, configuration);
            _configurationMerger.HandleNewConfiguration(configurationIdentifier, configuration);
        }

        private LantariaConfiguration GetMergedConfiguration()
        {
            LantariaConfiguration mergedConfiguration = null;

            // Set directly, not through a task, so the status reads InProgress before merging
            // starts. Completion is queued and applied later.
            _mergeConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;

            try
            {
                mergedConfiguration = _configurationMerger.GetMergedConfiguration();
                SetOperationStatusAsync(_mergeConfigurationOperationInfo, OperationStatus.Finished);
            }

            catch (Exception ex)
            {
                _logger.Error(ex, "Cannot get merged configuration.");
                SetOperationStatusAsync(_mergeConfigurationOperationInfo, OperationStatus.Error);
            }


            // Returns null when the merge throws.
            return mergedConfiguration;
        }

        private void SetOperationStatusAsync(OperationInfo operationInfo, OperationStatus operationStatus)
        {
            // The assignment runs as a monitored task, and the task is recorded so
            // GetActiveConfiguration can wait for it.
            var task = MonitoredTask.ExecuteTask(() => { operationInfo.CurrentStatus = operationStatus; }, "Get configuration");
            lock (_operationInfoNotificationTasks)
            {
                _operationInfoNotificationTasks.Add(task);
            }
        }

        /// <summary>
        /// Must subscribe the same three handlers that UnregisterConfigurationProviderEvents
        /// removes, so removing a provider detaches exactly what was attached.
        /// </summary>
        private void RegisterConfigurationProviderEvents(IConfigurationProvider configurationProvider)
        {
            configurationProvider.ActiveConfigurationChanged += OnConfigurationProviderActiveConfigurationChanged;
            configurationProvider.GatewayActiveConfigurationChanged += OnConfigurationProviderActiveGatewayConfigurationChanged;
            configurationProvider.GatewayConfigurationsAddedOrRemoved += OnConfigurationProviderGatewayAddedOrRemoved;
        }

        private void UnregisterConfigurationProviderEvents(IConfigurationProvider configurationProvider)
        {
            configurationProvider.ActiveConfigurationChanged -= OnConfigurationProviderActiveConfigurationChanged;
            configurationProvider.GatewayActiveConfigurationChanged -= OnConfigurationProviderActiveGatewayConfigurationChanged;
            configurationProvider.GatewayConfigurationsAddedOrRemoved -= OnConfigurationProviderGatewayAddedOrRemoved;
        }

        /// <summary>
        /// Each caller raises this only after releasing _lock.
        /// </summary>
        private void NotifyActiveConfigurationChanged()
        {
            ActiveConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnConfigurationProviderActiveConfigurationChanged(IConfigurationProvider configurationProvider, EventArgs<LantariaConfigurationVersionInfo> args)
        {
            var interfaceIdentifier = configurationProvider.DataInterface.Identifier;

            _lock.EnterWriteLock();
            try
            {
                // Removed first because RefreshMainActiveConfiguration uses Dictionary.Add, which
                // would fail on an existing entry.
                _activeConfigurationResultInfos.Remove(interfaceIdentifier);
                RefreshMainActiveConfiguration(interfaceIdentifier, configurationProvider);
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            NotifyActiveConfigurationChanged();
        }

        /// <summary>
        /// Data lists the added gateway configurations and Data2 the removed ones. Added ones are
        /// fetched one by one. Removed ones leave the merger first and then the collection under
        /// the sender's interface. With nothing added and X removed, X is dropped from both and the
        /// event is raised. When both lists are null or empty, no event is raised.
        /// </summary>
        private void OnConfigurationProviderGatewayAddedOrRemoved(IConfigurationProvider sender, EventArgs<IEnumerable<LantariaConfigurationIdentifier>, IEnumerable<LantariaConfigurationIdentifier>> args)
        {
            if (args.Data != null)
            {
                foreach (var configurationIdentifier in args.Data)
                {
                    RefreshSpecificGatewayActiveConfiguration(sender.DataInterface.Identifier, sender, configurationIdentifier);
                }
            }
            if (args.Data2 != null)
            {
                _configurationMerger.HandleConfigurationRemoved(args.Data2);
                foreach (var configurationIdentifier in args.Data2)
                {
                    ActiveConfigurations.RemoveConfiguration(sender.DataInterface.Identifier, configurationIdentifier);
                }
            }

            if ((args.Data != null && args.Data.Any()) || (args.Data2 != null && args.Data2.Any()))
            {
                NotifyActiveConfigurationChanged();
            }
        }

        /// <summary>
        /// Only Data2, the identifier of the changed gateway configuration, is used. The version
        /// info in Data is not read, and the event is always raised.
        /// </summary>
        private void OnConfigurationProviderActiveGatewayConfigurationChanged(IConfigurationProvider configurationProvider, EventArgs<LantariaConfigurationVersionInfo, LantariaConfigurationIdentifier> args)
        {
            var interfaceIdentifier = configurationProvider.DataInterface.Identifier;

            _lock.EnterWriteLock();
            try
            {
                RefreshSpecificGatewayActiveConfiguration(interfaceIdentifier, configurationProvider, args.Data2);
            }
            finally
            {
                _lock.ExitWriteLock();
            }

            NotifyActiveConfigurationChanged();
        }
    }
}
