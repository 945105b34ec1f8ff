/*
 * Sends state queries to a set of states providers, one per data interface, and combines their
 * results. Each query first narrows the caller's filter to the entities that a given interface
 * owns, using the configuration facade. Providers that are disconnected or that fail are logged
 * and skipped. The callback overload of GetStates registers a request under its id and passes
 * ExecuteRequest to a monitored task. That task opens one reader per provider, merges the readers
 * by begin timestamp, delivers the items in batches and finally raises LoadingFinished. A
 * reader-writer lock guards the provider map, and a separate monitor guards the running requests
 * so that they can be cancelled by id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    /// <summary>
    /// Facade for access historical states. 
    /// </summary>
    public class HistoricalStatesFacade : IDisposable
    {
        /// <summary>
        /// Pairs a provider with the filter already narrowed for its data interface; all three
        /// values are required and never change after construction.
        /// </summary>
        private class ProviderRequestState
        {
            public IDataInterfaceIdentifier DataInterfaceIdentifier { get; }
            public IStatesProvider StatesProvider { get; }
            public StatesFilter StatesFilter { get; }

            public ProviderRequestState(IDataInterfaceIdentifier dataInterfaceIdentifier, IStatesProvider statesProvider, StatesFilter statesFilter)
            {
                DataInterfaceIdentifier = dataInterfaceIdentifier ?? throw new ArgumentNullException(nameof(dataInterfaceIdentifier));
                StatesProvider = statesProvider ?? throw new ArgumentNullException(nameof(statesProvider));
                StatesFilter = statesFilter ?? throw new ArgumentNullException(nameof(statesFilter));
            }
        }

        /// <summary>
        /// Per-request state held in _requestInfos from GetStates until ExecuteRequest ends: the
        /// callback, the providers to query and the token source used to cancel.
        /// </summary>
        private class RequestInfo : IDisposable
        {
            private readonly List<ProviderRequestState> _providerRequestStates = new List<ProviderRequestState>();

            public Action<Guid, IEnumerable<ILantariaStateItem>> Callback { get; }
            public bool HasProviderRequests => _providerRequestStates.Any();
            /// <summary>
            /// Returns a copy, so the caller's enumeration does not depend on the list that Dispose
            /// clears.
            /// </summary>
            public IEnumerable<ProviderRequestState> ProviderRequestStates => _providerRequestStates.ToArray();
            public CancellationTokenSource CancellationTokenSource { get; }

            public RequestInfo(Action<Guid, IEnumerable<ILantariaStateItem>> callback)
            {
                Callback = callback;
                CancellationTokenSource = new CancellationTokenSource();
            }

            public void AddProviderRequestState(ProviderRequestState providerRequestState)
            {
                // When this throws inside GetStates, the per-provider handler there catches and
                // logs it, so only that provider is left out of the request.
                if (_providerRequestStates.Contains(providerRequestState))
                    throw new InvalidOperationException("An other request to the same data interface was already added. " +
                                                        "Please be sure to add a filter that contains unique entities for each data interface.");

                _providerRequestStates.Add(providerRequestState);
            }

            /// <summary>
            /// Called by CancelAllPendingRequests and again in the finally block of ExecuteRequest.
            /// </summary>
            public void Dispose()
            {
                CancellationTokenSource.Dispose();
                _providerRequestStates.Clear();
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger("HistoricalStatesFacade");

        /// <summary>
        /// Number of pending items that triggers an intermediate callback in ExecuteRequest,
        /// alongside _refreshRate.
        /// </summary>
        private const int BATCH_SIZE = 2000;

        private readonly ConfigurationFacade _configurationFacade;
        /// <summary>
        /// One provider per data interface; queries read it under the read lock of _lock, and it
        /// changes only under the write lock.
        /// </summary>
        private readonly Dictionary<IDataInterfaceIdentifier, IStatesProvider> _statesProviders = new Dictionary<IDataInterfaceIdentifier, IStatesProvider>();
        /// <summary>
        /// Requests added by the callback overload of GetStates and removed when their
        /// ExecuteRequest ends; guarded by _requestsLock, not _lock.
        /// </summary>
        private readonly Dictionary<Guid, RequestInfo> _requestInfos = new Dictionary<Guid, RequestInfo>();
        private readonly object _requestsLock = new object();

        /// <summary>
        /// Longest wait between callbacks while fewer than BATCH_SIZE items are pending; it is
        /// checked only when a timestamp group closes.
        /// </summary>
        private readonly TimeSpan _refreshRate = TimeSpan.FromMilliseconds(1000);
        /// <summary>
        /// Guards _statesProviders; recursion is allowed, so a thread that already holds it may
        /// enter it again.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Occurs when the states HistoricalLoadingFinished event is occured
        /// </summary>
        public event EventHandler<HistoricalStatesFacade, HistoricalStatesLoadingFinishedEventArgs> LoadingFinished;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HistoricalStatesFacade(ConfigurationFacade configurationFacade)
        {
            // GetFilterForDataInterface needs the facade to map requested entities to each data
            // interface.
            _configurationFacade = configurationFacade ?? throw new ArgumentNullException(nameof(configurationFacade));
        }

        /// <summary>
        /// Gets all states that matches the given filter asynchronously.
        /// The given callback function is called when the given change notification event is occurred.
        /// Use this method to allow cancellation.
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="statesFilter"></param>
        /// <param name="callback"></param>
        public void GetStates(Guid requestId, StatesFilter statesFilter, Action<Guid, IEnumerable<ILantariaStateItem>> callback)
        {
            // The read lock keeps the provider map stable while it is scanned; only the scheduling
            // happens under it, while the reading itself runs in the task.
            _lock.EnterReadLock();
            try
            {
                var requestInfo = new RequestInfo(callback);
                lock (_requestsLock)
                {
                    // Disconnected providers are left out of the request. Unlike the synchronous
                    // overload, a provider whose narrowed filter has no entities is still added.
                    foreach (var statesProvider in _statesProviders)
                    {
                        try
                        {
                            if (statesProvider.Value.IsConnected)
                            {
                                var filterForDataInterface = GetFilterForDataInterface(statesProvider.Key, statesFilter);
                                requestInfo.AddProviderRequestState(new ProviderRequestState(
                                    statesProvider.Key, statesProvider.Value, filterForDataInterface));
                            }
                            else
                                _logger.Warning("Data interface '" + statesProvider.Key.UniqueName + "' is not connected. It's not queried for states.");
                        }
                        catch (Exception e)
                        {
                            // A failure here drops only this provider from the request; the other
                            // providers are still queried.
                            _logger.Error(e, "State access on data interface failed.");
                        }
                    }

                    // Dictionary.Add throws ArgumentException for a requestId that is already
                    // registered, and in that case no task is started.
                    _requestInfos.Add(requestId, requestInfo);
                    // The request is registered before the task is started, and ExecuteRequest
                    // looks it up under the same _requestsLock, so the lookup finds it. The token
                    // lets cancellation reach the task.
                    MonitoredTask.ExecuteTask(() => ExecuteRequest(requestId), requestInfo.CancellationTokenSource.Token,
                        $"Execute Request Task with ID {requestId}");
                }
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets all states that matches the given filter.
        /// </summary>
        /// <param name="statesFilter"></param>
        /// <returns></returns>
        public IEnumerable<ILantariaStateItem> GetStates(StatesFilter statesFilter)
        {
            _lock.EnterReadLock();
            try
            {
                // Provider results are concatenated in provider order, with no merging and no
                // de-duplication.
                var states = new List<ILantariaStateItem>();
                foreach (var statesProvider in _statesProviders)
                {
                    try
                    {
                        var filterForDataInterface = GetFilterForDataInterface(statesProvider.Key, statesFilter);
                        // An empty narrowed filter means this interface owns none of the requested
                        // entities, so it is skipped without a warning.
                        if (filterForDataInterface.EntityIdentifiers.Any())
                        {
                            if (statesProvider.Value.IsConnected)
                            {
                                var stateItems = statesProvider.Value.GetStates(filterForDataInterface);
                                // A null result from a provider counts as no states.
                                if (stateItems != null)
                                {
                                    foreach (var state in stateItems)
                                        states.Add(state);
                                }
                            }
                            else
                                _logger.Warning("Data interface '" + statesProvider.Key.UniqueName + "' is not connected. It's not queried for states.");
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is swallowed, so the returned array may lack this
                        // provider's states.
                        _logger.Error(e, "State access on data interface failed.");
                    }
                }
                return states.ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Gets the count of all states accessible through all data interfaces, matching the given filter.
        /// </summary>
        /// <param name="statesFilter">The filter to apply.</param>
        /// <param name="cancellationToken">A cancellation token used to cancel the request.</param>
        public long GetStatesCount(StatesFilter statesFilter, CancellationToken cancellationToken = default)
        {
            _lock.EnterReadLock();
            try
            {
                long count = 0;
                foreach (var statesProvider in _statesProviders)
                {
                    // Cancellation discards the partial sum and returns 0 instead of throwing.
                    if (cancellationToken.IsCancellationRequested)
                        return 0;

                    try
                    {
                        var filterForDataInterface = GetFilterForDataInterface(statesProvider.Key, statesFilter);
                        if (filterForDataInterface.EntityIdentifiers.Any())
                        {
                            // The token is also passed on to each provider's own count.
                            if (statesProvider.Value.IsConnected)
                                count += statesProvider.Value.GetStatesCount(filterForDataInterface, cancellationToken);
                            else
                                _logger.Warning("Data interface '" + statesProvider.Key.UniqueName + "' is not connected. It's not queried for states count.");
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "State access on data interface failed.");
                    }
                }
                return count;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns true, if any states exist that match the given filter; otherwise returns false.
        /// </summary>
        /// <param name="statesFilter"></param>
        /// <returns></returns>
        public bool HasStates(StatesFilter statesFilter)
        {
            _lock.EnterReadLock();
            try
            {
                foreach (var statesProvider in _statesProviders)
                {
                    try
                    {
                        var filterForDataInterface = GetFilterForDataInterface(statesProvider.Key, statesFilter);

                        // Here the connection is checked before the entity test, so a disconnected
                        // interface is logged even when it owns none of the requested entities.
                        if (statesProvider.Value.IsConnected)
                        {
                            // Returns on the first provider that reports states, and later
                            // providers are not asked.
                            if (filterForDataInterface.EntityIdentifiers.Any() && statesProvider.Value.HasStates(filterForDataInterface))
                                return true;
                        }
                        else
                            _logger.Warning("Data interface '" + statesProvider.Key.UniqueName + "' is not connected. It's not queried for has states.");
                    }
                    catch (Exception e)
                    {
                        // A failing provider is treated as having no states.
                        _logger.Error(e, "State access on data interface failed.");
                    }
                }
                return false;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Cancels all currently active requests.
        /// </summary>
        public void CancelAllPendingRequests()
        {
            IEnumerable<RequestInfo> requestInfos;
            lock (_requestsLock)
            {
                // The snapshot is taken under the lock so that cancelling runs without holding it.
                // The entries stay in _requestInfos until their ExecuteRequest removes them.
                requestInfos = _requestInfos.Values.ToArray();
            }

            foreach (var requestInfo in requestInfos)
            {
                CancelRequest(requestInfo);

                try
                {
                    // Disposing also clears the provider list, so an ExecuteRequest that has not
                    // yet checked HasProviderRequests finds no providers.
                    requestInfo.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }
        
        /// <summary>
        /// Cancels a request.
        /// </summary>
        public void CancelRequest(Guid requestId)
        {
            // Unknown or already finished ids are only logged at debug level.
            if (!TryGetRequestInfo(requestId, out var requestInfo))
            {
                _logger.Debug("No request found to cancel");
                return;
            }

            // Only signals the token; ExecuteRequest checks it between steps and does its own
            // cleanup.
            CancelRequest(requestInfo);
        }
        
        /// <summary>
        /// Releases all resources.
        /// </summary>
        public void Dispose()
        {
            _lock.EnterWriteLock();
            try
            {
                // Only the provider map is cleared; running requests keep the provider references
                // stored in their ProviderRequestState.
                _statesProviders.Clear();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
        {
            // The write lock ensures that no query iterates the map while its key changes.
            _lock.EnterWriteLock();
            try
            {
                _statesProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        internal void AddStatesProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IStatesProvider statesProvider)
        {
            // The upgradeable read lock lets queries continue during the check but keeps out other
            // upgraders and writers, so no other writer can change the map between the check and
            // the add.
            _lock.EnterUpgradeableReadLock();
            try
            {
                // A second provider for an identifier that is already present is ignored silently,
                // and the first provider stays.
                if (_statesProviders.ContainsKey(dataInterfaceIdentifier))
                    return;

                _lock.EnterWriteLock();
                try
                {
                    _statesProviders.Add(dataInterfaceIdentifier, statesProvider);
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
        }

        internal bool RemoveStatesProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            _lock.EnterUpgradeableReadLock();
            try
            {
                // Returns false for an unknown identifier without taking the write lock.
                if (!_statesProviders.TryGetValue(dataInterfaceIdentifier, out _))
                    return false;

                _lock.EnterWriteLock();
                try
                {
                    return _statesProviders.Remove(dataInterfaceIdentifier);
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
        }

        /// <summary>
        /// Builds the filter for one data interface by mapping each requested entity through the
        /// configuration facade and dropping the entities that this interface does not know.
        /// Example: for entities A, B and C where only A and C map, the result holds the two mapped
        /// identifiers. An empty entity list is how callers recognise that the interface has
        /// nothing to query.
        /// </summary>
        private StatesFilter GetFilterForDataInterface(IDataInterfaceIdentifier dataInterfaceIdentifier, StatesFilter mainStatesFilter)
        {
            var entityIdentifierList = new List<ILantariaStateEntityIdentifier>();
            foreach (var entityIdentifier in mainStatesFilter.EntityIdentifiers)
            {
                if (_configurationFacade.TryGetStateEntityForDataInterfaceIdentifier(
                    dataInterfaceIdentifier, entityIdentifier, out var entity))
                {
                    entityIdentifierList.Add(entity.Identifier);
                }
            }

            // The clone's entities are then replaced with the mapped ones, in the order the main
            // filter listed them.
            var statesFilter = mainStatesFilter.Clone();

            statesFilter.EntityIdentifiers.Clear();

            entityIdentifierList.ForEach(i => statesFilter.EntityIdentifiers.Add(i));

            return statesFilter;
        }

        /// <summary>
        /// Only signals cancellation; disposal and removal are left to the callers and to
        /// ExecuteRequest.
        /// </summary>
        private static void CancelRequest(RequestInfo requestInfo)
        {
            requestInfo.CancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Raised on every exit of ExecuteRequest, including the early exits and cancellation, on
        /// the thread that runs it.
        /// </summary>
        private void NotifyLoadingFinished(Guid requestId)
        {
            LoadingFinished?.Invoke(this, new HistoricalStatesLoadingFinishedEventArgs(requestId));
        }
        
        /// <summary>
        /// Chooses between items with the same identifier within one timestamp group. A closed item
        /// replaces an open one, an open item never replaces a closed one, and between two items
        /// with the same closed state the later TimeStampEnd wins, with ties keeping the first.
        /// Example: an open item ending 10:00 is held. An open item ending 10:05 or a closed item
        /// ending 09:00 replaces it, but an open item ending 10:00 is ignored.
        /// </summary>
        private void SetItem(ILantariaStateItem stateItem, IDictionary<ILantariaStateItemIdentifier, ILantariaStateItem> stateItemsDictionary)
        {
            if (stateItemsDictionary.TryGetValue(stateItem.Identifier, out var currentStateItem))
            {
                if (!(stateItem.IsClosed && !currentStateItem.IsClosed) && (stateItem.IsClosed != currentStateItem.IsClosed || stateItem.TimeStampEnd <= currentStateItem.TimeStampEnd))
                    return;
            }

            stateItemsDictionary[stateItem.Identifier] = stateItem;
        }

        /// <summary>
        /// Picks the timestamp that the merge takes next. Among readers that still have a current
        /// item, it takes the largest TimeStampBegin when reading newest first and the smallest
        /// otherwise. It returns false once every reader is exhausted, which ends the merge loop.
        /// </summary>
        private static bool TryGetMinOrMaxTimestamp(IEnumerable<IDataInterfaceStatesReader> statesReaders, bool readFromRecentToOldest, out DateTime minMaxTimestamp)
        {
            var enumerable = statesReaders.Where(r => r.CurrentItem != null).ToArray();
            if (!enumerable.Any())
            {
                minMaxTimestamp = default;
                return false;
            }

            minMaxTimestamp = readFromRecentToOldest
                ? enumerable.Max(r => r.CurrentItem.TimeStampBegin)
                : enumerable.Min(r => r.CurrentItem.TimeStampBegin);

            return true;
        }

        /// <summary>
        /// Runs on the monitored task. It opens one reader per provider, then repeatedly takes the
        /// next begin timestamp across all readers and gathers the items at that timestamp into a
        /// group. Finished groups collect in pendingItems, which reaches the callback in batches.
        /// The merged order holds only as far as each reader yields its items in the chosen
        /// direction.
        /// </summary>
        private void ExecuteRequest(Guid requestId)
        {
            if (!TryGetRequestInfo(requestId, out var requestInfo))
            {
                _logger.Warning("Request info does not exist");
                NotifyLoadingFinished(requestId);
                return;
            }
            
            // An empty request still raises LoadingFinished before returning.
            if (!requestInfo.HasProviderRequests)
            {
                _logger.Warning("No provider requests defined");
                NotifyLoadingFinished(requestId);
                return;
            }

            IDictionary<IDataInterfaceIdentifier, IDataInterfaceStatesReader> dataInterfaceReaders = 
                new Dictionary<IDataInterfaceIdentifier, IDataInterfaceStatesReader>();

            try
            {
                // maxStatesCount is null when the filters carry neither a MostRecentConstraint nor
                // an OldestConstraint.
                var maxStatesCount = GetNumberOfItemsToLoadAndReadDirection(requestInfo, out var readFromRecentToOldest);

                var currentStateItems = new Dictionary<ILantariaStateItemIdentifier, ILantariaStateItem>();

                foreach (var providerRequestState in requestInfo.ProviderRequestStates)
                {
                    // Returning here still runs the finally block, which disposes the readers
                    // created so far and raises LoadingFinished.
                    if (requestInfo.CancellationTokenSource.IsCancellationRequested)
                    {
                        _logger.Information("Request was canceled.");
                        return;
                    }

                    dataInterfaceReaders.Add(providerRequestState.DataInterfaceIdentifier,
                        providerRequestState.StatesProvider.GetReader(providerRequestState.StatesFilter));
                }

                // Primes every reader so that CurrentItem holds its first item; a reader with
                // nothing to read keeps a null CurrentItem and the merge ignores it.
                ReadItems(dataInterfaceReaders.Values);

                // Begin timestamp of the group being built; null before the first group.
                DateTime? lastMinOrMaxItemTimestamp = null;
                var statesCount = 0;
                var sw = new Stopwatch();
                sw.Start();
                var pendingItems = new List<ILantariaStateItem>();

                while (TryGetMinOrMaxTimestamp(dataInterfaceReaders.Values, readFromRecentToOldest, out var minMaxTimestamp))
                {
                    if (requestInfo.CancellationTokenSource.IsCancellationRequested)
                    {
                        // Only the unfinished group is dropped; items already in pendingItems
                        // still reach the callback after the loop.
                        currentStateItems.Clear();

                        _logger.Information("Request was canceled.");
                        break;
                    }

                    // A new timestamp means the previous group is complete, so that group is moved
                    // to pendingItems and counted.
                    if (lastMinOrMaxItemTimestamp.HasValue && minMaxTimestamp != lastMinOrMaxItemTimestamp.Value)
                    {
                        pendingItems.AddRange(currentStateItems.Values);
                        statesCount += currentStateItems.Count;
                        currentStateItems.Clear();

                        // Flushes when 2000 items are waiting or one second has passed since the
                        // last flush. Both checks run only when a group closes, so a batch can
                        // exceed BATCH_SIZE by up to one group.
                        if (pendingItems.Count >= BATCH_SIZE || sw.Elapsed >= _refreshRate)
                        {
                            requestInfo.Callback.Invoke(requestId, pendingItems.ToArray());
                            pendingItems.Clear();
                            sw.Restart();
                        }
                        
                        // The limit is checked per group, so a group is never split and the total
                        // can overshoot. Example: with a count of 100 and 98 items counted, a next
                        // group of 5 gives 103 and the loop stops. A null or non-positive
                        // maxStatesCount means no limit.
                        if (maxStatesCount > 0 && statesCount >= maxStatesCount)
                            break;
                    }

                    lastMinOrMaxItemTimestamp = minMaxTimestamp;

                    // Every reader positioned at this timestamp adds its item and advances;
                    // ToArray fixes the selection before any reader moves. Because
                    // currentStateItems is cleared for each group, items are de-duplicated only
                    // within one timestamp.
                    SetCurrentItemsAndReadNextItems(dataInterfaceReaders.Where(r => r.Value.CurrentItem != null && r.Value.CurrentItem.TimeStampBegin == minMaxTimestamp).ToArray(),
                        currentStateItems);
                }

                // The final delivery holds the pending items plus the last group, which the loop
                // leaves in currentStateItems when the readers run out. Only this last batch is
                // sorted; earlier callbacks received items in merge order.
                var states = readFromRecentToOldest
                    ? pendingItems.Union(currentStateItems.Values).OrderByDescending(i => i.TimeStampBegin).ToArray()
                    : pendingItems.Union(currentStateItems.Values).OrderBy(i => i.TimeStampBegin).ToArray();

                // No callback is made when nothing is left.
                if (states.Any())
                {
                    requestInfo.Callback.Invoke(requestId, states);
                    currentStateItems.Clear();
                    pendingItems.Clear();
                }
            }
            finally
            {
                // Each reader is disposed on its own, so one failing Dispose does not stop the
                // others from being disposed.
                dataInterfaceReaders.Values.ForEach(r =>
                {
                    try
                    {
                        r.Dispose();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                });

                try
                {
                    requestInfo.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }

                // After removal, CancelRequest for this id only logs; LoadingFinished is raised
                // last.
                RemoveRequestInfo(requestId);
                NotifyLoadingFinished(requestId);
            }
        }

        /// <summary>
        /// The first MostRecentConstraint found on any provider filter wins and means newest first.
        /// Otherwise the first OldestConstraint supplies the limit and reading runs oldest first.
        /// With neither constraint, the result is null, which means no limit, and reading runs
        /// oldest first.
        /// </summary>
        private static int? GetNumberOfItemsToLoadAndReadDirection(RequestInfo requestInfo, out bool readFromRecentToOldest)
        {
            var mostRecentConstraint =
                requestInfo.ProviderRequestStates.SelectMany(s => s.StatesFilter.Constraints.OfType<MostRecentConstraint>()).FirstOrDefault();

            var oldestConstraint =
                requestInfo.ProviderRequestStates.SelectMany(s => s.StatesFilter.Constraints.OfType<OldestConstraint>()).FirstOrDefault();

            int? maxStatesCount = null;
            readFromRecentToOldest = false;

            if (mostRecentConstraint != null)
            {
                maxStatesCount = mostRecentConstraint.Count;
                readFromRecentToOldest = true;
            }
            else if (oldestConstraint != null)
                maxStatesCount = oldestConstraint.Count;

            return maxStatesCount;
        }
        
        /// <summary>
        /// Used by CancelRequest and by ExecuteRequest, which can run on different threads.
        /// </summary>
        private bool TryGetRequestInfo(Guid requestId, out RequestInfo requestInfo)
        {
            // This lock is _requestsLock, so it excludes GetStates and CancelAllPendingRequests.
            lock (_requestsLock)
            {
                return _requestInfos.TryGetValue(requestId, out requestInfo);
            }
        }

        /// <summary>
        /// Removing an id that is not present has no effect.
        /// </summary>
        private void RemoveRequestInfo(Guid requestId)
        {
            lock (_requestsLock)
            {
                _requestInfos.Remove(requestId);
            }
        }

        /// <summary>
        /// Receives only the readers whose current item has the timestamp being merged, and adds
        /// each of those items to the current group.
        /// </summary>
        private void SetCurrentItemsAndReadNextItems(IEnumerable<KeyValuePair<IDataInterfaceIdentifier, IDataInterfaceStatesReader>> statesReaders,
            IDictionary<ILantariaStateItemIdentifier, ILantariaStateItem> currentStateItems)
        {
            foreach (var statesReader in statesReaders)
            {
                SetItem(statesReader.Value.CurrentItem, currentStateItems);
                
                // The result of TryRead is ignored. The merge loop ends only when every reader's
                // CurrentItem is null, which is how an exhausted reader drops out.
                statesReader.Value.TryRead(out var stateItem);
            }
        }

        /// <summary>
        /// Called once before the merge loop; the result of each first read is ignored.
        /// </summary>
        private static void ReadItems(IEnumerable<IDataInterfaceStatesReader> statesReaders)
        {
            foreach (var reader in statesReaders)
                reader.TryRead(out _);
        }
    }
}
