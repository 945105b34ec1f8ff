/*
 * Maintains one client's live data subscription as a set of data entity identifiers. Each
 * identifier is checked against the data manager's provided entities, the active configuration and
 * the current license, and each accepted one gets a consumer entity controller that requests data
 * at the group's update rate. While the group is active, data arriving through ConsumeData goes
 * into a bounded blocking queue, and a dedicated worker thread hands each standard-rate item to
 * the listener registered for the current mode. Send passes items to the callback given at
 * construction and raises ClientCommunicationError when that callback reports failure. Add, Remove
 * and Clear need a running data manager, the mode can change only while stopped, and after Dispose
 * members that check the group state throw ObjectDisposedException.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.UserDataMultiplexer;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Threading;
using System.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    internal class LiveDataGroup : ILiveDataGroup, IDataConsumer, IDataConsumerController, IDataHandler, IDisposable
    {
        public event EventHandler<IDataConsumerController, ch.AlraBex.Lantaria.EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, ch.AlraBex.Lantaria.EventArgs<IDataConsumerEntityController>> ControllerRemoved;
        public event EventHandler<ILiveDataGroup, System.EventArgs> ClientCommunicationError;
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        /// <summary>
        /// The group starts inactive, with a 50 ms update rate and AllValues mode, and gets one
        /// listener per supported mode. The license flags are computed once here so that filtering
        /// works before any license event arrives. Initialize runs last and registers the group
        /// with the data manager as a consumer. dataManager and configurationManager must not be
        /// null, otherwise ArgumentNullException is thrown.
        /// </summary>
        public LiveDataGroup(Guid groupId,
                             IDataManager dataManager,
                             IConfigurationManager configurationManager,
                             Func<ILiveDataGroup, IEnumerable<ILantariaDataItem>, bool> trySendData,
                             PerformanceCounterManager liveDataPerformanceCounters,
                             Int32 queueSize)
        {
            this.GroupId = groupId;

            _queueSize = queueSize;
            _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
            _trySendDataCallback = trySendData;
            // The map holds exactly the two listeners added below; CheckGroupState treats an empty
            // map, which happens after Dispose, as disposed.
            _controllers = new Dictionary<ch.AlraBex.Lantaria.LiveDataMode, ILiveDataListener>(2);

            //default values
            this.Name = nameof(ch.AlraBex.Lantaria.JsonStrings.GroupDataManagement);
            _active = false;
            _updateRate = TimeSpan.FromMilliseconds(50);
            _mode = LiveDataMode.AllValues;
            _entityIdentifiers = new HashSet<ILantariaDataEntityIdentifier>();

            // Start, Stop and the worker thread all look up _controllers[_mode], so only AllValues
            // and OnlyLastValues have a listener; any other mode value makes those lookups throw
            // KeyNotFoundException.
            _controllers.Add(LiveDataMode.AllValues, new BufferedGroupSender(this, _logger));
            _controllers.Add(LiveDataMode.OnlyLastValues, new AlignedDataGroupListener(this, _logger));


            var groupCounterName = $"#{GroupId}#Test";
            _pendingClientCallCounter = liveDataPerformanceCounters.CreatePendingClientCallCountCounter(groupCounterName);
            _dataItemSentToClient = liveDataPerformanceCounters.CreateDataItemSentToClientCounter(groupCounterName);

            // The license flags are static and shared by every group; each group subscribes here
            // and recomputes them on every license change, and the handler is removed again in
            // Dispose.
            LicenseManager.LicenseStateChanged += OnLicenseStateChanged;
            HandleLicenseStateChanged();

            // Controller creation and removal events from the helper are re-raised as this group's
            // own ControllerCreated and ControllerRemoved events.
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);

            _dataConsumerEntityControllers.ControllerCreated += OnDataConsumerEntityControllerCreated;
            _dataConsumerEntityControllers.ControllerRemoved += OnDataConsumerEntityControllerRemoved;
            Initialize();
        }

        /// <summary>
        /// Builds the lookup used by GetAllowedIdentifiers from every data entity the data manager
        /// provides, including all nested sub-entities, and then registers the group as a data
        /// consumer. Dictionary.Add throws ArgumentException on a repeated identifier, so a second
        /// call without Uninitialize in between fails on the first entity.
        /// </summary>
        public void Initialize()
        {
            foreach (var dataEntity in _dataManager.ProvidedEntities.Values.OfType<IDataEntity>())
            {
                _dataManagerProvidedDataEntityIdentifier.Add(dataEntity.Identifier, dataEntity);

                foreach (var subEntity in dataEntity.GetSubDataEntitiesRecursive())
                {
                    _dataManagerProvidedDataEntityIdentifier.Add(subEntity.Identifier, subEntity);
                }
            }

            _dataManager.RegisterDataConsumer(this);
        }

        /// <summary>
        /// Reverses Initialize: afterwards GetAllowedIdentifiers finds no provided entities and
        /// rejects every identifier passed to Add.
        /// </summary>
        public void Uninitialize()
        {
            _dataManager.UnregisterDataConsumer(this);
            _dataManagerProvidedDataEntityIdentifier.Clear();
        }

        /// <summary>
        /// Does nothing for an empty sequence, and items must not be null because Any throws on
        /// null. Otherwise the pending-call counter is raised for the duration of the synchronous
        /// callback, so it shows how many sends are in progress. A false result only raises
        /// ClientCommunicationError and leaves the group's state unchanged.
        /// </summary>
        public  void Send(IEnumerable<ILantariaDataItem> items)
        {
            if (items.Any())
            {
                _pendingClientCallCounter.Increment();
                if (!_trySendDataCallback(this, items))
                {
                    ClientCommunicationError?.Invoke(this, System.EventArgs.Empty);
                }
                _pendingClientCallCounter.Decrement();
            }
        }

        public void Dispose()
        {
            // Once the group has been disposed, this throws ObjectDisposedException, so a second
            // Dispose fails instead of doing nothing. Stop and Clear run before the adapters are
            // disposed and the map is emptied, because both calls check the group state. Any
            // failure is logged and rethrown as LantariaServerException.
            CheckGroupState();
            try
            {
                // Handlers are detached first so that no controller or license event reaches the
                // group while it is torn down.
                _dataConsumerEntityControllers.ControllerCreated -= OnDataConsumerEntityControllerCreated;
                _dataConsumerEntityControllers.ControllerRemoved -= OnDataConsumerEntityControllerRemoved;

                LicenseManager.LicenseStateChanged -= OnLicenseStateChanged;

                ((ILiveDataGroup)this).Stop();
                ((ILiveDataGroup)this).Clear();
                // Reaching this loop means Clear succeeded, and Clear also requires a running data
                // manager; otherwise its exception reaches the catch below before any listener is
                // disposed.
                foreach (var dataEntityController in _controllers.Values)
                {
                    dataEntityController.Dispose();
                }
                // Emptying the map is the disposed marker: from here on CheckGroupState throws
                // ObjectDisposedException.
                _controllers.Clear();
                _dataConsumerEntityControllers.Dispose();
                _dataManager.UnregisterDataConsumer(this);
                _pendingClientCallCounter?.Dispose();
                _dataItemSentToClient?.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupDisposeLantariaServerException);
            }
        }

        /// <summary>
        /// A null Name gives an empty prefix, so the text then starts with a space before the
        /// parenthesised group id.
        /// </summary>
        public override string ToString()
            => $"{Name ?? string.Empty} ({GroupId})";

        #region ILiveDataGroup
        public Guid GroupId { get; }
        /// <summary>
        /// Unlike most members here, this does not call CheckGroupState.
        /// </summary>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        public string Name { get; set; }

        /// <summary>
        /// Read-only from outside; only Start and Stop change the flag, both under _sync, while
        /// this getter reads it without that lock.
        /// </summary>
        public bool Active
        {
            get
            {
                CheckGroupState();
                return _active;
            }
        }

        /// <summary>
        /// Reads and writes of the rate are serialised by _updateRateLock; the entity controllers
        /// are updated afterwards from a snapshot taken outside that lock.
        /// </summary>
        public TimeSpan UpdateRate
        {
            get
            {
                CheckGroupState();
                lock (_updateRateLock)
                {
                    return _updateRate;
                }
            }
            set
            {
                CheckGroupState();
                try
                {
                    // Values under 50 ms are raised to 50 ms: 20 ms is stored as 50 ms, while 200
                    // ms is stored unchanged. Because of this clamp, setting 10 ms while the rate
                    // is already 50 ms returns early without touching any controller.
                    var newUpdateRate = value.TotalMilliseconds < 50 ? TimeSpan.FromMilliseconds(50) : value;

                    ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController[] dataEntityControllers;
                    lock (_updateRateLock)
                    {
                        if (_updateRate.Equals(newUpdateRate))
                        {
                            return;
                        }
                        _updateRate = newUpdateRate;
                    }

                    // Add, Remove and Clear change the controller map only under the
                    // _entityIdentifiers lock, so the snapshot is taken under that same lock; the
                    // RequiredUpdateRate assignments then run without holding it.
                    lock (_entityIdentifiers)
                    {
                        dataEntityControllers = _controllerByDataEntityIdentifier.Values.ToArray();
                    }

                    dataEntityControllers.ForEach(c => c.RequiredUpdateRate = newUpdateRate);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    throw new LantariaServerException(Properties.Resources.LiveDataGroupUpdateRateLantariaServerException);
                }
            }
        }

        /// <summary>
        /// Selects which listener receives data, because Start, Stop and the worker all use
        /// _controllers[_mode].
        /// </summary>
        public LiveDataMode AsynchronousMode
        {
            get
            {
                CheckGroupState();
                return _mode;
            }
            set
            {
                CheckGroupState();
                // Changing the mode while active would make Stop and the worker address a
                // different listener than the one that got OnGroupStarted, so the setter refuses
                // with InvalidOperationException, which is not wrapped in LantariaServerException.
                if (_active)
                {
                    throw new InvalidOperationException("It is not possible to change the data management mode while the group is active.");
                }
                _mode = value;
            }
        }

        /// <summary>
        /// Returns a copied list taken under the lock, so callers can enumerate it while
        /// identifiers are added or removed concurrently.
        /// </summary>
        public ReadOnlyCollection<ILantariaDataEntityIdentifier> Identifiers
        {
            get
            {
                CheckGroupState();
                lock (_entityIdentifiers)
                {
                    return new List<ILantariaDataEntityIdentifier>(_entityIdentifiers).AsReadOnly();
                }
            }
        }

        public Int32 IdentifierCount
        {
            get
            {
                CheckGroupState();
                lock (_entityIdentifiers)
                {
                    return _entityIdentifiers.Count;
                }
            }
        }

        /// <summary>
        /// Filters the request first. For each identifier not yet in the set, it notifies every
        /// listener, gets a consumer entity controller for standard-rate data at the current update
        /// rate, marks it used and records it by identifier. A repeated identifier is logged as an
        /// error and skipped. Exceptions from the state checks and from GetAllowedIdentifiers
        /// propagate unwrapped because they occur before the try block.
        /// </summary>
        void ILiveDataGroup.Add(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            CheckGroupState();
            CheckDataManagerState();

            identifiers = GetAllowedIdentifiers(identifiers);

            try
            {
                lock (_entityIdentifiers)
                {
                    foreach (var identifier in identifiers.Where(i => i != null))
                    {
                        if (_entityIdentifiers.Add(identifier))
                        {
                            _controllers.Values.ForEach(c => c.OnEntityAdded(identifier));

                            // The worker forwards only StandardRateData items to the mode
                            // listener, so the controller is requested with that same flag.
                            var dataEntityController = _dataConsumerEntityControllers.GetController(_dataManager, identifier, DataCreationFlag.StandardRateData);
                            dataEntityController.RequiredUpdateRate = _updateRate;
                            dataEntityController.IsUsed = true;

                            // This map and _entityIdentifiers change together under the same lock;
                            // Remove and Clear depend on finding the controller here in order to
                            // dispose it.
                            _controllerByDataEntityIdentifier.Add(identifier, dataEntityController);
                            _logger.Debug("DataEntity {0} added to live data group {1}.", identifier.Id, this.GroupId);
                        }
                        else
                        {
                            _logger.Error("DataEntity {0} has not been added to live data group {1}. (It is already added).", identifier.Id, this.GroupId);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupAddLantariaServerException);
            }
        }

        /// <summary>
        /// Removes known identifiers only: one not in the set is skipped silently, with no listener
        /// notification or log entry. Each removed identifier is announced to every listener, and
        /// its entity controller is disposed and dropped. Unlike Add, no license or configuration
        /// filtering is applied. A null sequence fails inside the try block and surfaces as
        /// LantariaServerException.
        /// </summary>
        void ILiveDataGroup.Remove(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            CheckGroupState();
            CheckDataManagerState();
            try
            {
                lock (_entityIdentifiers)
                {
                    foreach (var identifier in identifiers.Where(i => i != null))
                    {
                        if (_entityIdentifiers.Remove(identifier))
                        {
                            _controllers.Values.ForEach(c => c.OnEntityRemoved(identifier));

                            ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController dataEntityController;
                            if (_controllerByDataEntityIdentifier.TryGetValue(identifier, out dataEntityController))
                            {
                                dataEntityController.Dispose();
                                _controllerByDataEntityIdentifier.Remove(identifier);
                            }
                            _logger.Debug("DataEntity {0} removed from live data group {1}.", identifier.Id, this.GroupId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupRemoveLantariaServerException);
            }
        }

        /// <summary>
        /// A null identifier throws ArgumentNullException before the try block, so it is not
        /// wrapped; unlike Add, Remove and Clear, this does not require a running data manager.
        /// </summary>
        Boolean ILiveDataGroup.Contains(ILantariaDataEntityIdentifier identifier)
        {
            CheckGroupState();
            if (identifier == null)
            {
                throw new ArgumentNullException(nameof(identifier));
            }

            try
            {
                lock (_entityIdentifiers)
                {
                    return _entityIdentifiers.Contains(identifier);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupContainsLantariaServerException);
            }
        }

        /// <summary>
        /// Every listener first gets OnEntitiesCleared and then OnEntityRemoved for each
        /// identifier, and each entity controller is disposed. The set is emptied only after the
        /// loop, because modifying a HashSet while enumerating it throws InvalidOperationException.
        /// </summary>
        void ILiveDataGroup.Clear()
        {
            CheckGroupState();
            CheckDataManagerState();

            try
            {
                lock (_entityIdentifiers)
                {
                    _controllers.Values.ForEach(c => c.OnEntitiesCleared());
                    foreach (var entityIdentifier in _entityIdentifiers)
                    {
                        _controllers.Values.ForEach(c => c.OnEntityRemoved(entityIdentifier));

                        ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController dataEntityIdentifier;
                        if (_controllerByDataEntityIdentifier.TryGetValue(entityIdentifier, out dataEntityIdentifier))
                        {
                            dataEntityIdentifier.Dispose();
                            _controllerByDataEntityIdentifier.Remove(entityIdentifier);
                        }

                    }

                    _entityIdentifiers.Clear();
                    _logger.Debug("LiveDataGroup {0} is cleared", this.GroupId);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupClearLantariaServerException);
            }
        }

        /// <summary>
        /// Returns an array snapshot. Unlike Identifiers, it does not call CheckGroupState, so it
        /// still works after Dispose and then returns an empty array, since Dispose clears the set.
        /// </summary>
        public ILantariaDataEntityIdentifier[] GetIdentifiers()
        {
            lock (_entityIdentifiers)
            {
                return _entityIdentifiers.ToArray();
            }
        }

        /// <summary>
        /// Goes through the UpdateRate setter, so the 50 ms minimum, the early return on an
        /// unchanged rate and the exception wrapping all apply.
        /// </summary>
        public void ChangeUpdateRate(TimeSpan rate)
        {
            UpdateRate = rate;
        }

        void ILiveDataGroup.Start()
        {
            CheckGroupState();
            try
            {
                // Passing null means no initial items are sent on start.
                Start(null);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupStartLantariaServerException);
            }
        }

        /// <summary>
        /// Does nothing when the group is not active.
        /// </summary>
        void ILiveDataGroup.Stop()
        {
            CheckGroupState();

            try
            {
                lock (_sync)
                {
                    if (_active)
                    {
                        // _active is cleared first so that the worker's loop condition fails.
                        // Cancelling the token below then wakes a worker blocked in Dequeue, which
                        // exits on OperationCanceledException or ObjectDisposedException.
                        _active = false;
                        if (_dataSourcesDataBlockingQueue != null)
                        {
                            // The queue is detached from the handlers, drained and disposed
                            // together with its token source; setting the field to null makes
                            // ConsumeData drop any data that arrives afterwards.
                            UnregisterQueueEvents(_dataSourcesDataBlockingQueue);
                            _dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                            _dataSourcesDataQueuerCancellationTokenSource?.Cancel();
                            _dataSourcesDataBlockingQueue.Dispose();
                            _dataSourcesDataQueuerCancellationTokenSource?.Dispose();
                            _dataSourcesDataBlockingQueue = null;
                        }
                        // The thread reference is dropped without joining; the worker leaves its
                        // loop once it sees _active false or a cancelled or disposed queue.
                        _dataSourcesDataQueueThread = null;

                        // This addresses the same listener that Start notified, because the mode
                        // cannot change while the group is active.
                        _controllers[_mode].OnGroupStopped();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.LiveDataGroupStopLantariaServerException);
            }
        }

        #endregion ILiveDataGroup

        #region IDataConsumer
        /// <summary>
        /// Forwards to the entity controller helper and remembers whether the provider is the data
        /// manager itself; CheckDataManagerState uses this flag to register the data manager
        /// lazily.
        /// </summary>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
            if (dataProvider.Identifier.Equals(_dataManager.Identifier))
            {
                _isDataManagerRegisteredAsDataProvider = true;
            }
        }

        /// <summary>
        /// Clearing the flag means the next Add, Remove or Clear registers the data manager as a
        /// provider again.
        /// </summary>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            if (dataProvider.Identifier.Equals(_dataManager.Identifier))
            {
                _isDataManagerRegisteredAsDataProvider = false;
            }
            _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Called by data providers; while the group is stopped the queue field is null and the
        /// data is dropped.
        /// </summary>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            _dataSourcesDataBlockingQueue?.Enqueue(consumedData);
        }

        /// <summary>
        /// Runs on the thread created by Start and is the only code that passes consumed data to
        /// the mode listener.
        /// </summary>
        private void DataConsumerThreadWorker()
        {
            while (_active)
            {
                IConsumedData consumedData;
                try
                {
                    // Blocks until an item arrives or the token is cancelled; cancellation or
                    // disposal by Stop ends the thread through the break below.
                    consumedData = _dataSourcesDataBlockingQueue.Dequeue(_dataSourcesDataQueuerCancellationTokenSource.Token);
                }
                catch (Exception ex) when (ex is ObjectDisposedException || ex is OperationCanceledException)
                {
                    _logger.Debug(ex, "Thread stopped");
                    break;
                }

                try
                {
                    // _active is checked again because Stop may have run while the worker was
                    // blocked; null items are ignored.
                    if (_active && consumedData != null)
                    {
                        // Items with any other creation flag are dequeued and discarded.
                        if (consumedData.DataCreationFlag == DataCreationFlag.StandardRateData)
                        {
                            _controllers[_mode].OnUpdated(consumedData.TimeStamp, consumedData.Data);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and the loop goes on with the next item, so one
                    // bad item does not end the thread.
                    _logger.Error(ex, "Error in consumed data thread.");
                }
            }
        }

        #endregion IDataConsumer


        /// <summary>
        /// Does nothing if the group is already active. Otherwise it creates a fresh queue sized by
        /// _queueSize, a new token source and a new worker thread, since Stop disposes the previous
        /// ones. _active is set before the thread starts so that the worker enters its loop.
        /// </summary>
        private void Start(ILantariaDataItem[] items)
        {
            lock (_sync)
            {
                if (!_active)
                {
                    _dataSourcesDataQueueThread?.Thread.Join();

                    _active = true;
                    _dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(_queueSize, "Live data group");
                    RegisterQueueEvents(_dataSourcesDataBlockingQueue);
                    _dataSourcesDataQueuerCancellationTokenSource = new CancellationTokenSource();
                    _dataSourcesDataQueueThread = new MonitoredThread(DataConsumerThreadWorker, "Data collection for live data group", false);
                    _dataSourcesDataQueueThread.Thread.Start();

                    _controllers[_mode].OnGroupStarted();

                    if (items != null && items.Length != 0)
                    {
                        MonitoredTask.ExecuteTask(() => Send(items), "Send data");
                    }
                }
            }
        }

        /// <summary>
        /// The handlers only log warnings; they are attached per queue because each Start creates a
        /// new queue.
        /// </summary>
        private void RegisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            queue.QueueLimitReached += OnQueueCapacityReached;
            queue.QueueFreeThresholdReached += OnQueueFreeThresholdReached;
        }

        private void UnregisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            queue.QueueLimitReached -= OnQueueCapacityReached;
            queue.QueueFreeThresholdReached -= OnQueueFreeThresholdReached;
        }

        /// <summary>
        /// Returns the subset of identifiers the group may consume; null or empty input gives an
        /// empty result, and null entries are skipped. An identifier is dropped with a logged error
        /// when the data manager does not provide it or the active configuration lacks its entity.
        /// A revision mismatch is only logged, and that identifier is still kept. The license then
        /// filters by data category. The input is enumerated twice, once by Count and once by the
        /// loop.
        /// </summary>
        private IEnumerable<ILantariaDataEntityIdentifier> GetAllowedIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            var count = identifiers?.Count() ?? 0;

            if (count == 0)
            {
                return Enumerable.Empty<ILantariaDataEntityIdentifier>();
            }

            var result = new List<ILantariaDataEntityIdentifier>(count);

            foreach (var identifier in identifiers.Where(i => i != null))
            {
                IDataEntity dataEntity;
                if (!_dataManagerProvidedDataEntityIdentifier.TryGetValue(identifier, out dataEntity))
                {
                    _logger.Error($"The data entity {identifier} will not be added to live data group, source (generator?) does not exists in lantaria server.");
                    continue;
                }

                IDataEntity dataEntityFromConfiguration;
                if (!_configurationManager.TryGetDataEntityFromActiveConfigurationOrGatewayActiveConfigurations(dataEntity.Id, out dataEntityFromConfiguration))
                {
                    _logger.Error($"The data entity {identifier} will not be added to live data group, because it is not defined in configuration.");
                    continue;
                }
                if (identifier.ConfigurationRevision != dataEntityFromConfiguration.Revision)
                {
                    _logger.Error($"The data entity {identifier} is from a different configuration revision than it is defined in lantaria server configuration. Data for entity will not be available.");
                }

                var dataCategory = dataEntity.DataType.GetCategory();

                //in case the license is invalidated during iteration, we don't want to add dynamic or static entities, but
                //to be able to process all items in a thread-safe manner let's just acquire a lock on this step
                lock (_licensingOperationsLock)
                {
                    // Example: with LiveDataInMeasurements and LiveDynamicData allowed but
                    // LiveStaticData not, a Collected entity is kept and a SinglePoint entity is
                    // skipped with a warning. Categories other than these two pass unfiltered.
                    // Leaving through continue releases the lock as usual.
                    switch (dataCategory)
                    {
                        case DataCategory.SinglePoint:
                            if (!_canSendStaticDataForLive)
                            {
                                _logger.Warning("Cannot send static entities with the current license but it has been requested to add static data to live group");
                                continue;
                            }
                            break;

                        case DataCategory.Collected:
                            if (!_canSendDynamicDataForLive)
                            {
                                _logger.Warning("Cannot send dynamic entities with the current license but it has been requested to add dynamic data to live group");
                                continue;
                            }
                            break;
                    }

                    result.Add(identifier);
                }
            }

            return result;
        }

        /// <summary>
        /// _controllers is set in the constructor and emptied only near the end of Dispose, so a
        /// count of zero means the group has been disposed.
        /// </summary>
        private void CheckGroupState()
        {
            if (_controllers == null || _controllers.Count == 0)
            {
                throw new ObjectDisposedException(this.Name);
            }
        }

        /// <summary>
        /// Add, Remove and Clear need a running data manager. If the group has not yet registered
        /// the data manager as a provider, it does so here before the operation proceeds.
        /// </summary>
        private void CheckDataManagerState()
        {
            if (_dataManager.State != ComponentState.Running)
            {
                throw new LantariaServerException(Properties.Resources.LiveDataGroupLiveDataManagerNotStarted);
            }
            if (!_isDataManagerRegisteredAsDataProvider)
            {
                RegisterDataProvider(_dataManager);
            }
        }

        /// <summary>
        /// Both handlers re-raise the helper's events unchanged and keep the helper as sender.
        /// </summary>
        private void OnDataConsumerEntityControllerRemoved(IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<IDataConsumerEntityController> args)
        {
            ControllerRemoved?.Invoke(sender, args);
        }

        private void OnDataConsumerEntityControllerCreated(IDataConsumerController sender, ch.AlraBex.Lantaria.EventArgs<IDataConsumerEntityController> args)
        {
            ControllerCreated?.Invoke(sender, args);
        }

        /// <summary>
        /// Precompute the license states so we don't have to do it each time we need to filter an identifier
        /// </summary>
        private void HandleLicenseStateChanged()
        {
            // Both flags stay false unless LiveDataInMeasurements is allowed, and a
            // LicenseException also clears both, so a failed check denies static and dynamic live
            // data. The flags are static, so the result applies to every group.
            lock (_licensingOperationsLock)
            {
                try
                {
                    if (LicenseManager.IsAllowed(
                        LantariaProductInfoParser.Instance,
                        LicenseFlags.LiveDataInMeasurements))
                    {
                        _canSendDynamicDataForLive = LicenseManager.IsAllowed(
                            LantariaProductInfoParser.Instance,
                            LicenseFlags.LiveDynamicData);
                        _canSendStaticDataForLive = LicenseManager.IsAllowed(
                            LantariaProductInfoParser.Instance,
                            LicenseFlags.LiveStaticData);
                    }
                    else
                    {
                        _canSendDynamicDataForLive = false;
                        _canSendStaticDataForLive = false;
                    }
                }
                catch (LicenseException)
                {
                    _canSendDynamicDataForLive = false;
                    _canSendStaticDataForLive = false;
                }
            }
        }

        private void OnLicenseStateChanged(object sender, LicenseStateChangedEventArgs e)
        {
            HandleLicenseStateChanged();
        }

        /// <summary>
        /// Both queue handlers only log a warning; they neither throw nor change the group's state.
        /// </summary>
        private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> arg1, string arg2)
        {
            _logger.Warning("Queue free threshold reached.");
        }

        private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> arg1, string arg2)
        {
            _logger.Warning("Queue free capacity reached.");
        }

        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveDataGroup));
        /// <summary>
        /// Static, so shared by every LiveDataGroup; HandleLicenseStateChanged writes these flags
        /// and GetAllowedIdentifiers reads them, both under _licensingOperationsLock.
        /// </summary>
        private static Boolean _canSendDynamicDataForLive;
        private static Boolean _canSendStaticDataForLive;

        private readonly IDataManager _dataManager;
        private readonly IConfigurationManager _configurationManager;
        private readonly Func<ILiveDataGroup, IEnumerable<ILantariaDataItem>, Boolean> _trySendDataCallback;

        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
        /// <summary>
        /// Identifier-to-entity lookup filled by Initialize and emptied by Uninitialize;
        /// GetAllowedIdentifiers rejects any identifier missing from it.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, IDataEntity> _dataManagerProvidedDataEntityIdentifier = new Dictionary<ILantariaDataEntityIdentifier, IDataEntity>();
        /// <summary>
        /// Holds one entity controller per identifier in _entityIdentifiers and is guarded by the
        /// _entityIdentifiers lock.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController> _controllerByDataEntityIdentifier = new Dictionary<ILantariaDataEntityIdentifier, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataConsumerDataEntityController>();

        private Boolean _isDataManagerRegisteredAsDataProvider;
        /// <summary>
        /// Capacity passed to each new queue that Start creates.
        /// </summary>
        private readonly Int32 _queueSize;
        private readonly object _updateRateLock = new object();
        private readonly object _licensingOperationsLock = new object();
        /// <summary>
        /// The set also serves as the lock object for itself and for
        /// _controllerByDataEntityIdentifier.
        /// </summary>
        private readonly HashSet<ILantariaDataEntityIdentifier> _entityIdentifiers;
        private readonly Dictionary<LiveDataMode, ILiveDataListener> _controllers;
        private readonly IPerformanceCounter _pendingClientCallCounter;
        private readonly IPerformanceCounter _dataItemSentToClient;

        //values from multiple threads, lets lock them
        private readonly object _sync = new object();
        /// <summary>
        /// Start and Stop change _active, the thread, the token source and the queue only under
        /// _sync.
        /// </summary>
        private Boolean _active;
        private TimeSpan _updateRate;
        private LiveDataMode _mode;
        private MonitoredThread _dataSourcesDataQueueThread;
        private CancellationTokenSource _dataSourcesDataQueuerCancellationTokenSource;
        private LimitedSizeBlockingQueue<IConsumedData> _dataSourcesDataBlockingQueue;
        #endregion Fields
    }
}
