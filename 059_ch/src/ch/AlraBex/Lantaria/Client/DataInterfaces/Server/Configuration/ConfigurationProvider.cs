/*
 * Fetches Lantaria configurations from a gRPC configuration service for the client, keeps parsed
 * revisions in a revision-keyed memory cache, and resolves data, event and state entities either
 * through an entity provider set with SetConfigurationEntityProvider or from that cache. Reads go
 * through GetActiveConfiguration and GetConfigurationRevisionCache. These share a reader-writer
 * lock so that only one thread at a time checks and fills the cache, and both raise
 * ConfigurationLoaded after a server load. Save, activate and revert requests register a wait
 * handle under a fresh operation id, then block until it is signaled by a server notification
 * carrying that id, by HandleConfigurationChanged or by Dispose. Four notification streams opened
 * in SubscribeToServerNotifications update the last known active version, release matching
 * waiters, and otherwise pass the change on as public events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Caching;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration
{
    public class ConfigurationProvider : BaseProvider<IConfigurationService, IServerInformationService>, IConfigurationProvider
    {
        private readonly ServerDataInterface _serverDataInterface;
        /// <summary>
        /// Parsed configurations keyed by revision number, filled by GetActiveConfiguration and
        /// GetConfigurationRevisionCache.
        /// </summary>
        private readonly ICache<int, ConfigurationEntityCache> _cache;

        /// <summary>
        /// Last revision and modification time seen for the current and active configurations. Both
        /// are seeded in the constructor and overwritten by whatever a later load, save, activation
        /// or active-change notification reports. LantariaConfigurationVersionInfo.None marks that
        /// no configuration is known, and cache-based entity lookups then return null.
        /// </summary>
        private LantariaConfigurationVersionInfo _currentConfigurationLastKnownVersionInfo;
        private LantariaConfigurationVersionInfo _activeConfigurationLastKnownVersionInfo;

        /// <summary>
        /// Progress record exposed through GettingConfigurationOperations; configuration fetches
        /// set it to InProgress and then to Finished or Error.
        /// </summary>
        private readonly OperationInfo _loadConfigurationOperationInfo;
        /// <summary>
        /// When set, every entity lookup and source-identifier mapping is forwarded to this
        /// provider and the cache is bypassed.
        /// </summary>
        private IConfigurationEntityProvider _entityProvider;

        /// <summary>
        /// Random per provider instance and sent with every write-lock, save, activate and revert
        /// request.
        /// </summary>
        private readonly Guid _clientIdentifier = Guid.NewGuid();

        /// <summary>
        /// Guards _cache. Callers enter upgradeable-read mode to check the cache and fetch, which
        /// admits only one such thread at a time, and they upgrade to write mode only for the
        /// insert.
        /// </summary>
        private readonly ReaderWriterLockSlim _cacheLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Maps an operation id to the event its caller blocks on, and is always accessed under a
        /// lock on the dictionary itself. Entries are added and removed by the long-running methods
        /// and are signaled by notification handlers, HandleConfigurationChanged and Dispose.
        /// </summary>
        private readonly Dictionary<Guid, ManualResetEvent> _longOperationWaitHandles = new Dictionary<Guid, ManualResetEvent>();
        /// <summary>
        /// Upper bound on how long a save, activation or revert waits for completion: 0 hours, 20
        /// minutes, 0 seconds.
        /// </summary>
        private readonly TimeSpan _longOperationsTimeout = new TimeSpan(0, 20, 0);

        /// <summary>
        /// Each stream has its own identifier, which is passed again to the matching Unsubscribe
        /// call.
        /// </summary>
        private readonly SubscriptionsIdentifier _activeConfigurationChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        private readonly SubscriptionsIdentifier _currentConfigurationChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        private readonly SubscriptionsIdentifier _gatewayConfigurationChangesSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());
        private readonly SubscriptionsIdentifier _gatewayAddedOrRemovedSubscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());

        public ConfigurationProvider(ClientConnection<IServerInformationService> configurationServer, ServerDataInterface serverDataInterface)
            : base(configurationServer)
        {
            _serverDataInterface = serverDataInterface;
            _cache = new MemoryCache<int, ConfigurationEntityCache>(50);

            // A synchronous server call during construction seeds both version infos, so
            // cache-based entity lookups can find the active revision before any notification
            // arrives; a failing call makes the constructor throw.
            GetConfigurationsVersionInfoReply getConfigurationsVersionInfoReply = Service.GetConfigurationsVersionInfo();
            _currentConfigurationLastKnownVersionInfo = getConfigurationsVersionInfoReply.CurrentConfigurationVersionInfo;
            _activeConfigurationLastKnownVersionInfo = getConfigurationsVersionInfoReply.ActiveConfigurationVersionInfo;

            _loadConfigurationOperationInfo = new OperationInfo(Properties.Resources.LoadingConfigurationOperationInfoText, false);
        }

        #region IConfigurationProvider Members

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> CurrentConfigurationChanged;

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> ActiveConfigurationChanged;

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo, LantariaConfigurationIdentifier>> GatewayActiveConfigurationChanged;

        public event EventHandler<IConfigurationProvider, EventArgs<IEnumerable<LantariaConfigurationIdentifier>, IEnumerable<LantariaConfigurationIdentifier>>> GatewayConfigurationsAddedOrRemoved;

        public event EventHandler<IConfigurationProvider, EventArgs<LantariaConfiguration>> ConfigurationLoaded;

        public event EventHandler<IDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;

        /// <summary>
        /// A fresh one-element array is built on each read, and it always holds the same load
        /// operation record.
        /// </summary>
        public IEnumerable<IOperationInfo> GettingConfigurationOperations => new IOperationInfo[] { _loadConfigurationOperationInfo };

        public void SetConfigurationEntityProvider(IConfigurationEntityProvider entityProvider)
        {
            _entityProvider = entityProvider;
        }

        /// <summary>
        /// This provider performs no status check of its own.
        /// </summary>
        public void CheckStatus(System.Threading.CancellationToken cancellationToken)
        {
        }

        public LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo => _activeConfigurationLastKnownVersionInfo;

        public LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo => _currentConfigurationLastKnownVersionInfo;

        public bool IsWritingSupported => true;

        public IDataInterface DataInterface => _serverDataInterface;

        /// <summary>
        /// Always reads through the cache and always reports no source metadata.
        /// </summary>
        public LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results, out IConfigurationSourceMetadata configurationSourceMetadata, CancellationToken cancellationToken = default)
        {
            configurationSourceMetadata = null;
            return GetActiveConfiguration(out results, true);
        }

        public LantariaConfiguration GetCurrentConfiguration(out IEnumerable<ResultInfo> results)
        {
            // note that we don't use cache for the current configuration as it changes very often
            _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;
            try
            {
                LantariaConfiguration configuration = Service.GetCurrentConfiguration().Configuration.GetConfiguration();
                // A null configuration maps to LantariaConfigurationVersionInfo.None, so
                // CurrentConfigurationVersionInfo then reports that no current configuration is
                // known.
                if (configuration != null)
                {
                    _currentConfigurationLastKnownVersionInfo = new LantariaConfigurationVersionInfo(configuration.Revision, configuration.LastModification);
                }
                else
                {
                    _currentConfigurationLastKnownVersionInfo = LantariaConfigurationVersionInfo.None;
                }

                _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Finished;
                results = new ResultInfo[0];
                return configuration;
            }
            catch (Exception)
            {
                // The status is set to Error before the exception leaves, so observers of
                // GettingConfigurationOperations see the failure.
                _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                results = new ResultInfo[0];
                throw;
            }
        }

        /// <summary>
        /// Goes through the revision cache. The first call for a revision fetches it from the
        /// server and raises ConfigurationLoaded, and later calls return the cached instance. The
        /// result is null when the server has no such revision.
        /// </summary>
        public LantariaConfiguration GetConfiguration(int revision, out IEnumerable<ResultInfo> results)
        {
            ConfigurationEntityCache cachedConfiguration = GetConfigurationRevisionCache(revision);
            results = new ResultInfo[0];
            return cachedConfiguration?.Configuration;
        }

        public IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
        {
            _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;
            try
            {
                IEnumerable<ConfigurationContainerWrapper> configurationContainers = Service.GetSpecificGatewayActiveConfigurations(
                    new GetSpecificGatewayActiveConfigurationsRequest(configurationIdentifiers)).ConfigurationContainers;

                // A null container list is passed on as null rather than as an empty sequence.
                // Otherwise the list is materialized here, so conversion exceptions surface inside
                // the try and set the Error status.
                return configurationContainers?.Select(c => c.GetConfigurationContainer()).ToList();
            }
            catch (Exception)
            {
                _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                throw;
            }
        }

        public IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations()
        {
            _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;
            try
            {
                IEnumerable<ConfigurationContainerWrapper> configurationContainers = Service.GetGatewayActiveConfigurations().ConfigurationContainers;

                return configurationContainers?.Select(c => c.GetConfigurationContainer()).ToList();
            }
            catch (Exception)
            {
                _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                throw;
            }
        }

        public void SaveCurrentConfiguration(LantariaConfiguration currentConfiguration, bool overwrite)
        {
            Guid operationId = Guid.NewGuid();
            // The handle is registered before the request is sent, so a completion notification
            // arriving before WaitOne still finds and sets it. A ManualResetEvent stays set, so
            // the later WaitOne then returns at once.
            ManualResetEvent operationEnded = new ManualResetEvent(false);

            try
            {
                lock (_longOperationWaitHandles)
                {
                    _longOperationWaitHandles.Add(operationId, operationEnded);
                }
                Service.SaveCurrentConfiguration(new SaveCurrentConfigurationRequest(new ConfigurationWrapper(currentConfiguration), operationId, _clientIdentifier));

                // If no signal arrives within _longOperationsTimeout, WaitOne returns false and
                // the method goes on to refresh version info all the same.
                operationEnded.WaitOne(_longOperationsTimeout);

                // update configurations information
                GetConfigurationsVersionInfoReply getConfigurationsVersionInfoReply = Service.GetConfigurationsVersionInfo();
                // Both infos are reread from the server because the current-change notification
                // handler does not record the new current version.
                _currentConfigurationLastKnownVersionInfo = getConfigurationsVersionInfoReply.CurrentConfigurationVersionInfo;
                _activeConfigurationLastKnownVersionInfo = getConfigurationsVersionInfoReply.ActiveConfigurationVersionInfo;
            }
            finally
            {
                // Removal runs on success, failure and timeout. If HandleConfigurationChanged or
                // Dispose already cleared the dictionary, Remove simply returns false.
                lock (_longOperationWaitHandles)
                {
                    _longOperationWaitHandles.Remove(operationId);
                }
            }
        }

        /// <summary>
        /// Uses the same register-send-wait pattern as SaveCurrentConfiguration. The wait ends when
        /// an active or current change notification carries this operation id, or when
        /// HandleConfigurationChanged or Dispose releases all waiters.
        /// </summary>
        public void ActivateCurrentConfiguration()
        {
            Guid operationId = Guid.NewGuid();
            ManualResetEvent operationEnded = new ManualResetEvent(false);

            try
            {
                lock (_longOperationWaitHandles)
                {
                    _longOperationWaitHandles.Add(operationId, operationEnded);
                }
                Service.ActivateCurrentConfiguration(new ActivateCurrentConfigurationRequest(operationId, _clientIdentifier));

                operationEnded.WaitOne(_longOperationsTimeout);

                // update configurations information
                GetConfigurationsVersionInfoReply getConfigurationsVersionInfoReply = Service.GetConfigurationsVersionInfo();
                _currentConfigurationLastKnownVersionInfo = getConfigurationsVersionInfoReply.CurrentConfigurationVersionInfo;
                _activeConfigurationLastKnownVersionInfo = getConfigurationsVersionInfoReply.ActiveConfigurationVersionInfo;
            }
            finally
            {
                lock (_longOperationWaitHandles)
                {
                    _longOperationWaitHandles.Remove(operationId);
                }
            }
        }

        public bool AcquireWriteLock()
        {
            CallContext ctx = new CallContext();
            // The request opens a server stream, and only its first reply is read. The calling
            // thread blocks until that reply arrives, and the reply's AcquiredSuccessfully flag is
            // the result.
            Task<AcquireWriteLockReply> acquireTask = Service.AcquireWriteLock(new AcquireWriteLockRequest(_clientIdentifier), ctx)
                .AsChannelReader(cancellationToken: ctx.CancellationToken)
                .ReadAsync(ctx.CancellationToken)
                .AsTask();

            acquireTask.Wait(ctx.CancellationToken);

            return acquireTask.Result.AcquiredSuccessfully;
        }

        public bool ReleaseWriteLock()
        {
            // A single unary call that returns the server's flag without changing any local state.
            ReleaseWriteLockReply releaseReply = Service.ReleaseWriteLock(new ReleaseWriteLockRequest(_clientIdentifier));
            return releaseReply.ReleasedSuccessfully;
        }

        public IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            GetConfigurationsHistoryReply configurationsInfoReply = Service.GetConfigurationsHistory();
            return configurationsInfoReply.ConfigurationInformation;
        }

        /// <summary>
        /// Unlike save and activate, this does not refresh version info afterwards. The infos
        /// change only when a later load or an active-change notification updates them.
        /// </summary>
        public void RevertToActiveConfiguration()
        {
            Guid operationId = Guid.NewGuid();
            ManualResetEvent operationEnded = new ManualResetEvent(false);

            try
            {
                lock (_longOperationWaitHandles)
                {
                    _longOperationWaitHandles.Add(operationId, operationEnded);
                }
                Service.RevertToActiveConfiguration(new RevertToActiveConfigurationRequest(operationId, _clientIdentifier));

                operationEnded.WaitOne(_longOperationsTimeout);
            }
            finally
            {
                lock (_longOperationWaitHandles)
                {
                    _longOperationWaitHandles.Remove(operationId);
                }
            }
        }

        /// <summary>
        /// Reloads the active configuration from the server with the cache bypassed, which updates
        /// the active version info and raises ConfigurationLoaded. It then releases every pending
        /// waiter, including those of saves and reverts, because all long operations share the
        /// dictionary.
        /// </summary>
        public void HandleConfigurationChanged()
        {
            GetActiveConfiguration(out IEnumerable<ResultInfo> _, false);

            // notify all ActivateCurrentConfiguration are done
            lock (_longOperationWaitHandles)
            {
                _longOperationWaitHandles.Values.ForEach(h => h.Set());
                _longOperationWaitHandles.Clear();
            }
        }

        #endregion IConfigurationProvider Members

        #region IConfigurationProvider Members

        public IDataEntity GetDataEntity(ILantariaDataEntityIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }

            return GetDataEntity(identifier.Id, identifier.SubId, identifier.ConfigurationRevision);
        }

        public IDataEntity GetDataEntity(Guid id, Guid subId, int revision)
        {
            // With an entity provider, the call is forwarded unchanged. Without one, the entity is
            // looked up in the last known active revision, which is loaded through the revision
            // cache on a miss.
            if (_entityProvider != null)
            {
                return _entityProvider.GetDataEntity(id, subId, revision);
            }

            IDataEntity dataEntity = !_activeConfigurationLastKnownVersionInfo.Equals(LantariaConfigurationVersionInfo.None)
                                     ? GetConfigurationRevisionCache(_activeConfigurationLastKnownVersionInfo.Revision).GetDataEntity(id) : null;

            // For example, a subId equal to DataEntitySubIdProvider.MainDataEntity returns the
            // main entity itself. Any other subId returns that entity's sub-entity, or null when
            // the main entity was not found.
            return subId == DataEntitySubIdProvider.MainDataEntity
                       ? dataEntity
                       : dataEntity?.GetSubDataEntity<IDataEntity>(subId);
        }

        /// <summary>
        /// Without an entity provider, the identifier maps to itself. With one, it maps to the
        /// identifier of the provider's source entity, or to null when the provider finds none.
        /// </summary>
        public ILantariaDataEntityIdentifier GetSourceDataEntityIdentifier(ILantariaDataEntityIdentifier dataEntityIdentifier) =>
            _entityProvider == null
                ? dataEntityIdentifier
                : _entityProvider.GetSourceDataEntity(dataEntityIdentifier)?.Identifier;

        public ILantariaEventEntity GetEventEntity(ILantariaEventEntityIdentifier entityIdentifier)
        {
            if (entityIdentifier == null)
            {
                throw new ArgumentNullException("entityIdentifier");
            }

            return GetEventEntity(entityIdentifier.ConfigurationNodeId, entityIdentifier.ConfigurationNodeRevision, entityIdentifier.DefinitionId);
        }

        public ILantariaEventEntity GetEventEntity(Guid nodeId, int revision, Guid definitionId)
        {
            // The requested revision is used directly, so event entities of older revisions are
            // served from the cache or fetched on demand; a revision the server lacks yields null.
            return _entityProvider == null
                       ? GetConfigurationRevisionCache(revision)?.GetEventEntity(nodeId, definitionId)
                       : _entityProvider.GetEventEntity(nodeId, revision, definitionId);
        }

        public ILantariaEventEntityIdentifier GetSourceEventEntityIdentifier(ILantariaEventEntityIdentifier eventEntityIdentifier) =>
            _entityProvider == null
                ? eventEntityIdentifier
                : _entityProvider.GetSourceEventEntity(eventEntityIdentifier)?.Identifier;

        public ILantariaStateEntity GetStateEntity(ILantariaStateEntityIdentifier entityIdentifier)
        {
            if (entityIdentifier == null)
            {
                throw new ArgumentNullException("entityIdentifier");
            }
            return GetStateEntity(entityIdentifier.Id, entityIdentifier.Revision);
        }

        public ILantariaStateEntity GetStateEntity(Guid nodeId, int revision)
        {
            if (_entityProvider != null)
            {
                return _entityProvider.GetStateEntity(nodeId, revision);
            }

            // Without an entity provider, the node is resolved in the last known active revision,
            // or the result is null while no active version is known.
            return !_activeConfigurationLastKnownVersionInfo.Equals(LantariaConfigurationVersionInfo.None)
                       ? GetConfigurationRevisionCache(_activeConfigurationLastKnownVersionInfo.Revision).GetStateEntity(nodeId)
                       : null;
        }

        public ILantariaStateEntityIdentifier GetSourceStateEntityIdentifier(ILantariaStateEntityIdentifier stateEntityIdentifier) =>
            _entityProvider == null
                ? stateEntityIdentifier
                : _entityProvider.GetSourceStateEntity(stateEntityIdentifier)?.Identifier;

        #endregion IConfigurationProvider Members

        /// <summary>
        /// Releasing every waiter lets threads blocked in save, activate or revert return instead
        /// of waiting out the timeout; base.Dispose runs last.
        /// </summary>
        public override void Dispose()
        {
            _cache.Clear();

            lock (_longOperationWaitHandles)
            {
                _longOperationWaitHandles.Values.ForEach(h => h.Set());
                _longOperationWaitHandles.Clear();
            }

            base.Dispose();
        }

        protected override void SubscribeToServerNotifications()
        {
            CallContext ctx = new CallContext();
            // Service is read once, so all four subscriptions go to the same service instance, and
            // they all share one CallContext.
            IConfigurationService service = Service;

            NotificationsHandler<ConfigurationChangedNotification>.HandleNotificationsAsync(
                service.SubscribeToActiveConfigurationChanges(_activeConfigurationChangesSubscriptionsIdentifier, ctx),
                HandleActiveConfigurationChanged,
                ctx);

            NotificationsHandler<ConfigurationChangedNotification>.HandleNotificationsAsync(
                service.SubscribeToCurrentConfigurationChanges(_currentConfigurationChangesSubscriptionsIdentifier, ctx),
                HandleCurrentConfigurationChanged,
                ctx);

            NotificationsHandler<GatewayConfigurationChangedNotification>.HandleNotificationsAsync(
                service.SubscribeToGatewayActiveConfigurationChanges(_gatewayConfigurationChangesSubscriptionsIdentifier, ctx),
                HandleGatewayActiveConfigurationChanged,
                ctx);

            NotificationsHandler<GatewayAddedOrRemovedNotification>.HandleNotificationsAsync(
                service.SubscribeToGatewayAddedOrRemoved(_gatewayAddedOrRemovedSubscriptionsIdentifier, ctx),
                HandleGatewayAddedOrRemoved,
                ctx);
        }

        protected override void UnsubscribeFromServerNotifications()
        {
            IConfigurationService service = Service;
            // Each stream is ended by passing back the identifier it was opened with.
            service.UnsubscribeFromActiveConfigurationChanges(_activeConfigurationChangesSubscriptionsIdentifier);
            service.UnsubscribeFromCurrentConfigurationChanges(_currentConfigurationChangesSubscriptionsIdentifier);
            service.UnsubscribeFromGatewayActiveConfigurationChanges(_gatewayConfigurationChangesSubscriptionsIdentifier);
            service.UnsubscribeFromGatewayAddedOrRemoved(_gatewayAddedOrRemovedSubscriptionsIdentifier);
        }

        #region Notification Handlers

        private void HandleCurrentConfigurationChanged(ConfigurationChangedNotification notification)
        {
            // If the notification's OperationId belongs to a pending save, activate or revert of
            // this provider, the waiter is released and the public event is suppressed. Otherwise
            // subscribers get CurrentConfigurationChanged. The last known current version is not
            // updated here.
            ExecuteClientMethodSafelyAsync(nameof(HandleCurrentConfigurationChanged), () =>
            {
                bool operationEnded;
                lock (_longOperationWaitHandles)
                {
                    operationEnded = _longOperationWaitHandles.TryGetValue(notification.OperationId, out ManualResetEvent h);
                    if (operationEnded)
                    {
                        h.Set();
                    }
                }

                if (!operationEnded)
                {
                    CurrentConfigurationChanged?.Invoke(this, new EventArgs<LantariaConfigurationVersionInfo>(notification.NewConfiguration));
                }
            }, false);
        }

        private void HandleActiveConfigurationChanged(ConfigurationChangedNotification notification)
        {
            ExecuteClientMethodSafelyAsync(nameof(HandleActiveConfigurationChanged), () =>
            {
                // The new active version is recorded first, so a released waiter or an event
                // subscriber already sees it through ActiveConfigurationVersionInfo. The choice
                // between waiter and event follows the current-change handler, and the server is
                // acknowledged in both cases.
                _activeConfigurationLastKnownVersionInfo = notification.NewConfiguration;
                bool operationEnded;
                lock (_longOperationWaitHandles)
                {
                    operationEnded = _longOperationWaitHandles.TryGetValue(notification.OperationId, out ManualResetEvent h);
                    if (operationEnded)
                    {
                        h.Set();
                    }
                }

                if (!operationEnded)
                {
                    ActiveConfigurationChanged?.Invoke(this, new EventArgs<LantariaConfigurationVersionInfo>(notification.NewConfiguration));
                }

                Service.AcknowledgeActiveConfigurationChanged();
            }, false);
        }

        private void HandleGatewayActiveConfigurationChanged(GatewayConfigurationChangedNotification notification)
        {
            ExecuteClientMethodSafelyAsync(nameof(HandleGatewayActiveConfigurationChanged), () =>
            {
                // Passes the notification on unchanged and acknowledges it; no cache or version
                // info is touched.
                GatewayActiveConfigurationChanged?.Invoke(this, new EventArgs<LantariaConfigurationVersionInfo, LantariaConfigurationIdentifier>(notification.Configuration, notification.NewConfiguration));

                Service.AcknowledgeGatewayActiveConfigurationChanged();
            }, false);
        }

        private void HandleGatewayAddedOrRemoved(GatewayAddedOrRemovedNotification notification)
        {
            ExecuteClientMethodSafelyAsync(nameof(HandleGatewayAddedOrRemoved), () =>
            {
                // The added and removed identifier sets are passed to subscribers in that order,
                // and the server is acknowledged afterwards.
                GatewayConfigurationsAddedOrRemoved?.Invoke(this, new EventArgs<IEnumerable<LantariaConfigurationIdentifier>, IEnumerable<LantariaConfigurationIdentifier>>(notification.AddedConfigurations, notification.RemovedConfigurations));

                Service.AcknowledgeGatewayAddedOrRemoved();
            }, false);
        }

        #endregion Notification Handlers

        #region Private Methods

        /// <summary>
        /// Loads the active configuration, from the cache when useCache is true and otherwise from
        /// the server. Only a server load caches the result, updates the active version info and
        /// raises ConfigurationLoaded. The event is raised after the cache lock is released, so
        /// handlers run without holding it.
        /// </summary>
        private LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results, bool useCache)
        {
            _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;
            try
            {
                _cacheLock.EnterUpgradeableReadLock();

                LantariaConfiguration configuration;
                try
                {
                    // Example: with the active info at revision 12 and revision 12 cached, the
                    // cached instance is returned without a server call and without raising
                    // ConfigurationLoaded. If the info is None or revision 12 is missing, the
                    // server is asked.
                    if (useCache
                        && !_activeConfigurationLastKnownVersionInfo.Equals(LantariaConfigurationVersionInfo.None)
                        && _cache.TryGetValue(_activeConfigurationLastKnownVersionInfo.Revision, out ConfigurationEntityCache cachedConfiguration))
                    {
                        results = new ResultInfo[0];

                        // The cached instance gets the same UpdateStaticFields call as a freshly
                        // loaded one before it is returned.
                        cachedConfiguration.Configuration.UpdateStaticFields();
                        return cachedConfiguration.Configuration;
                    }

                    ConfigurationWrapper activeConfiguration;
                    try
                    {
                        activeConfiguration = Service.GetActiveConfiguration().Configuration;
                        configuration = activeConfiguration?.GetConfiguration();
                        // A missing configuration is reported as Error and null, without touching
                        // the cache or the version info.
                        if (configuration == null)
                        {
                            _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                            results = new ResultInfo[0];

                            return null;
                        }

                        configuration.UpdateStaticFields();
                        // Upgrades from the upgradeable read lock held above; the write lock
                        // covers only the insert.
                        _cacheLock.EnterWriteLock();
                        try
                        {
                            _cache.Add(configuration.Revision, new ConfigurationEntityCache(configuration));
                        }
                        finally
                        {
                            _cacheLock.ExitWriteLock();
                        }

                        // The version info is taken from the loaded configuration itself,
                        // replacing whatever was known before the call.
                        _activeConfigurationLastKnownVersionInfo = new LantariaConfigurationVersionInfo(configuration.Revision, configuration.LastModification);

                        _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Finished;
                        results = new ResultInfo[0];
                    }
                    catch (Exception)
                    {
                        _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                        results = new ResultInfo[0];
                        throw;
                    }
                }
                finally
                {
                    _cacheLock.ExitUpgradeableReadLock();
                }

                NotifyConfigurationLoaded(configuration);

                return configuration;
            }
            catch (Exception)
            {
                _loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                results = new ResultInfo[0];
                throw;
            }
        }

        /// <summary>
        /// Returns the cached entry for a revision and loads it from the server on a miss. The
        /// upgradeable read lock is held across both the check and the server call, so a second
        /// thread asking for the same revision waits and then finds the entry instead of loading it
        /// again. The result is null when the server has no such revision.
        /// </summary>
        private ConfigurationEntityCache GetConfigurationRevisionCache(int revision)
        {
            bool revisionLoaded = false;
            ConfigurationEntityCache cachedConfiguration;

            _cacheLock.EnterUpgradeableReadLock();
            try
            {
                if (!_cache.TryGetValue(revision, out cachedConfiguration))
                {
                    ConfigurationWrapper configurationWrapper = Service.GetConfiguration(new GetConfigurationRequest(revision)).Configuration;

                    LantariaConfiguration configuration = configurationWrapper?.GetConfiguration();
                    if (configuration != null)
                    {
                        cachedConfiguration = new ConfigurationEntityCache(configuration);
                        _cacheLock.EnterWriteLock();
                        try
                        {
                            // Keyed by the revision reported inside the loaded configuration.
                            _cache.Add(configuration.Revision, cachedConfiguration);
                        }
                        finally
                        {
                            _cacheLock.ExitWriteLock();
                        }

                        // A loaded revision whose status is Active or Current also refreshes the
                        // matching version info; any other status leaves both infos unchanged.
                        switch (configuration.Status)
                        {
                            case ConfigurationStatus.Active:
                                _activeConfigurationLastKnownVersionInfo = new LantariaConfigurationVersionInfo(configuration.Revision, configuration.LastModification);
                                break;
                            case ConfigurationStatus.Current:
                                _currentConfigurationLastKnownVersionInfo = new LantariaConfigurationVersionInfo(configuration.Revision, configuration.LastModification);
                                break;
                        }

                        revisionLoaded = true;
                    }
                }
            }
            finally
            {
                _cacheLock.ExitUpgradeableReadLock();
            }

            // Example: the first request for revision 7 loads it, caches it and raises
            // ConfigurationLoaded once. A second request finds it in the cache and raises nothing.
            if (revisionLoaded)
            {
                NotifyConfigurationLoaded(cachedConfiguration.Configuration);
            }

            return cachedConfiguration;
        }

        private void NotifyConfigurationLoaded(LantariaConfiguration configuration)
        {
            // Subscribers run synchronously on the calling thread before the load method returns.
            ConfigurationLoaded?.Invoke(this, new EventArgs<LantariaConfiguration>(configuration));
        }

        #endregion Private Methods
    }
}
