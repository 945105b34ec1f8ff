/*
 * Maintains a live data group: a set of data entity identifiers whose updates, delivered by a data
 * manager, are queued and pushed to a client through a send callback. Identifiers first pass
 * through GetAllowedIdentifiers, which checks them against the entities the data manager provided
 * at initialization, the configuration manager and the current license flags; Add then creates one
 * consumer entity controller per identifier with the group's update rate. Between Start and Stop,
 * ConsumeData feeds a bounded blocking queue that a dedicated worker thread drains into the mode
 * controller selected by AsynchronousMode. Dispose stops and clears the group and empties the mode
 * controllers, after which every state-checked member throws ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;
using ch.AlraBex.Lantaria.Threading;
using Resources = ch.AlraBex.Lantaria.Server.Core.LiveData.Properties.Resources;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    /// <summary>
    /// Client-facing operations (Add, Remove, Contains, Clear, Start, Stop) are explicit
    /// ILiveDataGroup implementations, while the consumer and provider methods are public so the
    /// data manager can call back into the group.
    /// </summary>
    internal class LiveDataGroup : ILiveDataGroup, IDataConsumer, IDataConsumerController, IDataHandler, IDisposable
    {
        #region Constants

        internal const int MAX_PENDING_CALLBACK = 10;

        internal const string CLIENT_TOO_SLOW_LOG =
            "{0} data items have not been sent to the client application because it is not able to follow the specified update rate.";

        #endregion

        #region Fields

        /// <summary>
        /// Shared by every group instance and also handed to both mode controllers, so their log
        /// output shares this logger name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.LiveDataGroup");

        private readonly IDataManager _dataManager;
        private readonly IConfigurationManager _configurationManager;
        private readonly Action<ILiveDataGroup, IEnumerable<ILantariaDataItem>> _sendData;
        /// <summary>
        /// Filled by Initialize with every entity the data manager provides plus all of their
        /// recursive sub-entities, and used by GetAllowedIdentifiers as the first filter; because
        /// Dictionary.Add throws on a repeated key, Initialize cannot run twice without
        /// Uninitialize in between.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, IDataEntity> _dataManagerProvidedDataEntityIdentifier = new Dictionary<ILantariaDataEntityIdentifier, IDataEntity>();

        /// <summary>
        /// Holds the consumer controller created for each added identifier; it is guarded by the
        /// lock on _entityIdentifiers rather than a lock of its own, and entries are disposed when
        /// their identifier is removed or cleared.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, IDataConsumerDataEntityController> _controllerByDataEntityIdentifier =
            new Dictionary<ILantariaDataEntityIdentifier, IDataConsumerDataEntityController>();

        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
        /// <summary>
        /// Set once the data manager itself has been registered as a data provider;
        /// CheckDataManagerState uses it to perform that registration lazily on the first Add,
        /// Remove or Clear.
        /// </summary>
        private bool _isDataManagerRegisteredAsDataProvider;

        private readonly Guid _groupId;
        /// <summary>
        /// Capacity passed to the blocking queue that each Start creates.
        /// </summary>
        private readonly int _queueSize;
        /// <summary>
        /// Guards only _updateRate; the UpdateRate setter releases it before taking the
        /// _entityIdentifiers lock, so the two never nest there.
        /// </summary>
        private readonly object _updateRateLock = new object();
        /// <summary>
        /// Guards the two static license flags while they are rewritten or read during identifier
        /// filtering.
        /// </summary>
        private readonly object _licensingOperationsLock = new object();
        /// <summary>
        /// Serialises Start and Stop so the queue and worker thread are created and torn down as
        /// one unit.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Also serves as the lock object for itself and for _controllerByDataEntityIdentifier.
        /// </summary>
        private readonly HashSet<ILantariaDataEntityIdentifier> _entityIdentifiers;
        /// <summary>
        /// One controller per LiveDataMode, created in the constructor; an empty map is what
        /// CheckGroupState treats as the disposed state.
        /// </summary>
        private readonly Dictionary<LiveDataMode, LiveModeController> _controllers;

        /// <summary>
        /// Incremented and decremented around each call to the send callback in Send, so it
        /// reflects client calls currently in progress.
        /// </summary>
        private readonly IPerformanceCounter
            _pendingClientCallCounter;

        private readonly IPerformanceCounter
            _dataItemSentToClient;

        private bool _active;
        private TimeSpan _updateRate;
        private LiveDataMode _mode;
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());
        /// <summary>
        /// Static, so every group shares these flags and any instance's license handler overwrites
        /// them for all groups.
        /// </summary>
        private static bool _canSendDynamicDataForLive;
        private static bool _canSendStaticDataForLive;
        /// <summary>
        /// Both the worker thread and the queue are null while the group is stopped and are
        /// recreated by each Start.
        /// </summary>
        private MonitoredThread _dataSourcesDataQueueThread;
        private LimitedSizeBlockingQueue<IConsumedData> _dataSourcesDataBlockingQueue;

        #endregion

        #region Events

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that contains the unique identifier of this instance.
        /// </summary>
        public Guid GroupId
        {
            get
            {
                CheckGroupState();

                return _groupId;
            }
        }

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
        {
            get { return _dataConsumerEntityControllers.ConsumedEntityControllers; }
        }

        /// <summary>
        /// Gets or sets a value that contains the assigned name to this instance.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether this data source is active or not.
        /// </summary>
        /// <value>Indicates if the data source is active or not.</value>
        public bool Active
        {
            get
            {
                CheckGroupState();

                return _active;
            }
        }

        /// <summary>
        /// Gets or sets the data source update rate.
        /// </summary>
        /// <value>The rate to update the data source.</value>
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
                    // Rates below 50 ms are raised to 50 ms: a request for 20 ms stores 50 ms,
                    // while 200 ms is kept as is; an unchanged rate returns early without touching
                    // the controllers.
                    TimeSpan newUpdateRate = (value.TotalMilliseconds < 50) ? TimeSpan.FromMilliseconds(50) : value;

                    lock (_updateRateLock)
                    {
                        if (_updateRate.Equals(newUpdateRate))
                        {
                            return;
                        }
                        _updateRate = newUpdateRate;
                    }

                    // The controllers are copied under the lock and updated outside it, so their
                    // RequiredUpdateRate setters never run while the identifier lock is held.
                    IDataConsumerDataEntityController[] controllers;
                    lock (_entityIdentifiers)
                    {
                        controllers = _controllerByDataEntityIdentifier.Values.ToArray();
                    }

                    // Only existing controllers are updated here; controllers created later pick
                    // up the current _updateRate in Add.
                    controllers.ForEach(c => c.RequiredUpdateRate = newUpdateRate);
                }
                catch (Exception ex)
                {
                    // Any failure is logged and replaced by a LantariaServerException carrying
                    // only a resource message, so callers do not see the original exception type.
                    _logger.Error(ex);
                    throw new LantariaServerException(Resources.LiveDataGroupUpdateRateLantariaServerException);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this data source is asynchronous or not.
        /// </summary>
        /// <value>Indicates if the data source is asynchronous or not.</value>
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

                // The mode can change only while stopped, because Start and Stop both address
                // _controllers[_mode] and the worker reads _mode on every item; a change during a
                // run would send the stop notification to a controller that was never started.
                if (_active)
                {
                    throw new InvalidOperationException(Properties.Resources.LiveDataGroup_AsynchronousMode_cannot_be_set_while_the_tag_group_is_running);
                }

                _mode = value;
            }
        }

        /// <summary>
        /// Gets a value indicating all the identifiers that has been added to this instance.
        /// </summary>
        /// <value>The identifiers that have been added to this instance.</value>
        public ReadOnlyCollection<ILantariaDataEntityIdentifier> Identifiers
        {
            get
            {
                CheckGroupState();

                lock (_entityIdentifiers)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while
                    // identifiers are added or removed.
                    return new List<ILantariaDataEntityIdentifier>(_entityIdentifiers).AsReadOnly();
                }
            }
        }

        public int IdentifierCount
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

        #endregion

        #region Constructor
        
        /// <summary>
        /// Construction ends by calling Initialize, which registers the group as a data consumer,
        /// so the entity controller collection and its event forwarding are already in place when
        /// the data manager first calls back.
        /// </summary>
        public LiveDataGroup(IDataManager dataManager, IConfigurationManager configurationManager, Action<ILiveDataGroup, IEnumerable<ILantariaDataItem>> sendData, LiveDataPerformanceCounters liveDataPerformanceCounters, int queueSize)
        {
            _groupId = Guid.NewGuid();
            _queueSize = queueSize;
            _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
            _sendData = sendData;
            _controllers = new Dictionary<LiveDataMode, LiveModeController>(2);

            Name = "LiveDataGroup";
            _active = false;
            // The default matches the 50 ms minimum enforced by the UpdateRate setter.
            _updateRate = TimeSpan.FromMilliseconds(50);
            _mode = LiveDataMode.Synchronous;
            _entityIdentifiers = new HashSet<ILantariaDataEntityIdentifier>();
            _controllers.Add(LiveDataMode.Synchronous, new SynchronousLiveModeController(this, _logger));
            _controllers.Add(LiveDataMode.Asynchronous, new AsynchronousLiveModeController(this, _logger));

            // The group id is part of the counter group name, so each group gets its own
            // performance counters.
            var performanceGroupName = string.Format(ch.AlraBex.Lantaria.Server.Core.LiveData.Properties.Resources.LiveDataGroup_CounterGroupName,
                _groupId);

            _pendingClientCallCounter = liveDataPerformanceCounters.CreatePendingClientCallCountCounter(performanceGroupName);
            _dataItemSentToClient = liveDataPerformanceCounters.CreateDataItemSentToClientCounter(performanceGroupName);

            // The static license event is unsubscribed again in Dispose; the immediate call sets
            // the flags from the current license state rather than waiting for the first change.
            LicenseManager.LicenseStateChanged += OnLicenseStateChanged;

            HandleLicenseStateChanged();

            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            _dataConsumerEntityControllers.ControllerCreated += OnDataConsumerEntityControllerCreated;
            _dataConsumerEntityControllers.ControllerRemoved += OnDataConsumerEntityControllerRemoved;

            Initialize();
        }

        #endregion

        #region Public and internal methods

        /// <summary>
        /// Builds the identifier-to-entity lookup from the data manager's provided entities,
        /// including nested sub-entities, then registers this group as a consumer; identifiers of
        /// entities that appear later are rejected by Add until the lookup is rebuilt.
        /// </summary>
        public void Initialize()
        {
            foreach (IDataEntity dataEntity in _dataManager.ProvidedEntities.Values.OfType<IDataEntity>())
            {
                _dataManagerProvidedDataEntityIdentifier.Add(dataEntity.Identifier, dataEntity);

                foreach (IDataEntity subDataEntity in dataEntity.GetSubDataEntitiesRecursive())
                {
                    _dataManagerProvidedDataEntityIdentifier.Add(subDataEntity.Identifier, subDataEntity);
                }
            }

            _dataManager.RegisterDataConsumer(this);
        }

        /// <summary>
        /// After this the lookup is empty, so Add filters out every identifier until Initialize
        /// runs again.
        /// </summary>
        public void Uninitialize()
        {
            _dataManager.UnregisterDataConsumer(this);
            _dataManagerProvidedDataEntityIdentifier.Clear();
        }

        /// <summary>
        /// Filters the identifiers, then for each new one notifies both mode controllers, obtains a
        /// consumer controller requesting change notifications with forced change sending, and
        /// stores it; a duplicate is only logged, and a failure part-way leaves earlier identifiers
        /// added before the exception is wrapped.
        /// </summary>
        void ILiveDataGroup.Add(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            CheckGroupState();

            CheckDataManagerState();

            // A null sequence becomes empty here, so Add with null does nothing after the state
            // checks pass.
            identifiers = GetAllowedIdentifiers(identifiers);

            try
            {
                lock (_entityIdentifiers)
                {
                    foreach (ILantariaDataEntityIdentifier identifier in identifiers.Where(i => i != null))
                    {
                        if (_entityIdentifiers.Add(identifier))
                        {
                            // Both mode controllers are told, not only the current one, so
                            // whichever mode is active at the next Start already knows every
                            // identifier.
                            _controllers.Values.ForEach(c => c.OnEntityAdded(identifier));
                            var controller = _dataConsumerEntityControllers.GetController(_dataManager, identifier, DataCreationFlag.RequestChange | DataCreationFlag.ForceChangeSending);
                            // Reads the rate without _updateRateLock, so a concurrent rate change
                            // may apply only through the setter's later update of existing
                            // controllers.
                            controller.RequiredUpdateRate = _updateRate;
                            controller.IsUsed = true;
                            _controllerByDataEntityIdentifier.Add(identifier, controller);

                            _logger.Debug("Identifier '{0}' has been added to LiveDataGroup '{1}'.", identifier.Id, _groupId);
                        }
                        else
                        {
                            _logger.Error("Identifier '{0}' has not been added to LiveDataGroup '{1}' because it is already there. LiveDataGroups must be cleared before an identifier can be added a second time.",
                                identifier.Id, _groupId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Resources.LiveDataGroupAddLantariaServerException);
            }
        }

        /// <summary>
        /// Identifiers not in the group are ignored and null entries skipped; a null sequence makes
        /// Where throw inside the try, which surfaces as a LantariaServerException.
        /// </summary>
        void ILiveDataGroup.Remove(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            CheckGroupState();

            CheckDataManagerState();

            try
            {
                lock (_entityIdentifiers)
                {
                    foreach (ILantariaDataEntityIdentifier identifier in identifiers.Where(i => i != null))
                    {
                        if (_entityIdentifiers.Remove(identifier))
                        {
                            _controllers.Values.ForEach(c => c.OnEntityRemoved(identifier));

                            IDataConsumerDataEntityController controller;
                            if (_controllerByDataEntityIdentifier.TryGetValue(identifier, out controller))
                            {
                                // The controller is disposed before its map entry is removed,
                                // tying its lifetime to the identifier's membership in the group.
                                controller.Dispose();
                                _controllerByDataEntityIdentifier.Remove(identifier);
                            }

                            _logger.Debug("Identifier '{0}' has been removed from LiveDataGroup '{1}'.", identifier.Id, _groupId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Resources.LiveDataGroupRemoveLantariaServerException);
            }
        }

        /// <summary>
        /// Unlike Add and Remove, this does not require the data manager to be started; a null
        /// identifier throws ArgumentNullException before the try, so it is not wrapped.
        /// </summary>
        bool ILiveDataGroup.Contains(ILantariaDataEntityIdentifier identifier)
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
                throw new LantariaServerException(Resources.LiveDataGroupContainsLantariaServerException);
            }
        }

        void ILiveDataGroup.Clear()
        {
            CheckGroupState();

            CheckDataManagerState();

            try
            {
                lock (_entityIdentifiers)
                {
                    // Both mode controllers get a bulk clear notice first and then a removal
                    // notice for each identifier, mirroring what Remove sends per entry.
                    _controllers.Values.ForEach(c => c.OnEntitiesCleared());
                    // The loop enumerates the set while only the controller map changes; the set
                    // itself is emptied after the loop, because removing from it during
                    // enumeration would throw.
                    foreach (ILantariaDataEntityIdentifier entityIdentifier in _entityIdentifiers)
                    {
                        _controllers.Values.ForEach(c => c.OnEntityRemoved(entityIdentifier));

                        IDataConsumerDataEntityController controller;
                        if (_controllerByDataEntityIdentifier.TryGetValue(entityIdentifier, out controller))
                        {
                            controller.Dispose();
                            _controllerByDataEntityIdentifier.Remove(entityIdentifier);
                        }
                    }

                    _entityIdentifiers.Clear();

                    _logger.Debug("All identifiers have been removed from LiveDataGroup '{0}'.", _groupId);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Resources.LiveDataGroupClearLantariaServerException);
            }
        }

        /// <summary>
        /// Skips CheckGroupState, so it still works after Dispose and then returns an empty array,
        /// since Dispose clears the set.
        /// </summary>
        public ILantariaDataEntityIdentifier[] GetIdentifiers()
        {
            lock (_entityIdentifiers)
            {
                return _entityIdentifiers.ToArray();
            }
        }

        /// <summary>
        /// Goes through the UpdateRate setter, so the same 50 ms minimum and exception wrapping
        /// apply.
        /// </summary>
        public void ChangeUpdateRate(TimeSpan rate)
        {
            UpdateRate = rate;
        }

        /// <summary>
        /// Starts execution of this data source.
        /// </summary>
        void ILiveDataGroup.Start()
        {
            CheckGroupState();

            try
            {
                // Passes no initial items, so starting from the interface never triggers the
                // asynchronous send branch.
                Start(null);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Resources.LiveDataGroupStartLantariaServerException);
            }
        }

        /// <summary>
        /// Stops execution of this data source.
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
                        // The queue's events are detached first, the queue is asked to drain while
                        // ignoring new items, and it is then disposed and nulled, so later
                        // ConsumeData calls drop their data through the null-conditional call.
                        if (_dataSourcesDataBlockingQueue != null)
                        {
                            UnregisterQueueEvents(_dataSourcesDataBlockingQueue);
                            _dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                            _dataSourcesDataBlockingQueue.Dispose();
                            _dataSourcesDataBlockingQueue = null;
                        }

                        // Clearing _active ends the worker's loop; joining the thread afterwards
                        // makes Stop return only once the worker has finished handling its last
                        // item.
                        _active = false;
                        _dataSourcesDataQueueThread?.Thread.Join();
                        _dataSourcesDataQueueThread = null;

                        // Only the controller of the current mode is notified, matching the one
                        // Start notified.
                        _controllers[_mode].OnGroupStopped();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Resources.LiveDataGroupStopLantariaServerException);
            }
        }

        #endregion

        /// <summary>
        /// Called by the data manager; while the group is stopped the queue is null and the data is
        /// discarded.
        /// </summary>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            _dataSourcesDataBlockingQueue?.Enqueue(consumedData);
        }
        
        /// <summary>
        /// Besides forwarding to the entity controller collection, it records when the provider is
        /// the data manager itself, which stops CheckDataManagerState from registering it again.
        /// </summary>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);

            if (dataProvider.Identifier.Equals(_dataManager.Identifier))
            {
                _isDataManagerRegisteredAsDataProvider = true;
            }
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            if (dataProvider.Identifier.Equals(_dataManager.Identifier))
            {
                _isDataManagerRegisteredAsDataProvider = false;
            }

            _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
        }

        #region IDisposable Members

        /// <summary>
        /// A second Dispose throws ObjectDisposedException from CheckGroupState, outside the try,
        /// because the first one empties the mode controller map.
        /// </summary>
        public void Dispose()
        {
            CheckGroupState();

            try
            {
                // Event forwarding is detached first, so nothing that happens to the entity
                // controllers during teardown reaches this group's ControllerCreated or
                // ControllerRemoved subscribers.
                _dataConsumerEntityControllers.ControllerCreated -= OnDataConsumerEntityControllerCreated;
                _dataConsumerEntityControllers.ControllerRemoved -= OnDataConsumerEntityControllerRemoved;

                LicenseManager.LicenseStateChanged -= OnLicenseStateChanged;

                ((ILiveDataGroup)this).Stop();
                ((ILiveDataGroup)this).Clear();

                _controllers.Values.ForEach(c => c.Dispose());
                // Emptying the map is what puts the group into the disposed state checked by
                // CheckGroupState.
                _controllers.Clear();

                _dataConsumerEntityControllers.Dispose();

                _dataManager.UnregisterDataConsumer(this);

                _pendingClientCallCounter?.Dispose();
                _dataItemSentToClient?.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Resources.LiveDataGroupDisposeLantariaServerException);
            }
        }

        public override string ToString()
        {
            // A null Name is formatted as an empty string.
            return string.Format(Resources.LiveDataGroup_ToString, Name ?? string.Empty, _groupId);
        }

        #endregion

        /// <summary>
        /// An empty sequence is skipped without calling the client; note that Any enumerates the
        /// sequence once before the callback enumerates it again.
        /// </summary>
        internal void Send(IEnumerable<ILantariaDataItem> items)
        {
            if (items.Any())
            {
                _pendingClientCallCounter.Increment();

                _sendData(this, items);

                _pendingClientCallCounter.Decrement();
            }
        }

        /// <summary>
        /// Runs on the worker thread from Start: takes items from the queue until _active is false
        /// or the queue is disposed, and forwards only items whose creation flag is exactly
        /// ResultPresent to the current mode controller.
        /// </summary>
        private void DataConsumerThreadWorker()
        {
            while (_active)
            {
                IConsumedData consumedData;
                try
                {
                    consumedData = _dataSourcesDataBlockingQueue.Dequeue();
                }
                catch (ObjectDisposedException ex)
                {
                    _logger.Debug(ex, "Queue has been disposed, terminating worker thread");
                    break;
                }

                try
                {
                    // _active is checked again because Stop may have cleared it while Dequeue was
                    // waiting; the flag is compared for equality, so a value combining
                    // ResultPresent with other flags is not forwarded.
                    if (_active && consumedData != null && consumedData.DataCreationFlag == DataCreationFlag.ResultPresent)
                    {
                        _controllers[_mode].OnUpdated(consumedData.TimeStamp, consumedData.Data);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Worker thread failed to retrieve or update live data group");
                }
            }
        }
        
        /// <summary>
        /// Under _sync it creates the queue and registers its events before starting the worker, so
        /// the worker never sees a null queue at startup, then notifies the current mode
        /// controller; any initial items are sent asynchronously through Send with OnSendFinish as
        /// completion callback.
        /// </summary>
        private void Start(ILantariaDataItem[] items)
        {
            lock (_sync)
            {
                if (!_active)
                {
                    // Waits for any previous worker before reusing the fields; after a normal Stop
                    // the thread field is already null and this does nothing.
                    _dataSourcesDataQueueThread?.Thread.Join();

                    _active = true;

                    _dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(_queueSize, "LiveDataGroup-DataConsuming");
                    RegisterQueueEvents(_dataSourcesDataBlockingQueue);
                    _dataSourcesDataQueueThread = new MonitoredThread(DataConsumerThreadWorker, "LiveDataGroup-WorkerThread", false);
                    _dataSourcesDataQueueThread.Thread.Start();

                    _controllers[_mode].OnGroupStarted();

                    if (items != null && items.Length > 0)
                    {
                        Action<IEnumerable<ILantariaDataItem>> send = Send;
                        // The delegate itself is passed as async state because EndInvoke must be
                        // called on the same delegate instance that started the call.
                        send.BeginInvoke(items, OnSendFinish, send);
                    }
                }
            }
        }

        /// <summary>
        /// Completes the asynchronous Send started by Start; EndInvoke rethrows on this callback
        /// thread any exception Send raised.
        /// </summary>
        private static void OnSendFinish(IAsyncResult ar)
        {
            if (ar.AsyncState is Action<IEnumerable<ILantariaDataItem>> toSend)
            {
                toSend.EndInvoke(ar);
            }
            else
            {
                _logger.Warning("Internal error detected. System may not be functional.");
            }
        }
        
        /// <summary>
        /// Register and unregister must use the same handlers so Stop can detach them before
        /// disposing the queue.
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
        /// Returns the subset of non-null identifiers that the data manager provided, that the
        /// configuration manager can resolve, and whose data category the current license allows;
        /// each rejected identifier is logged and skipped. The input is enumerated twice, once by
        /// Count and once by the loop.
        /// </summary>
        private IEnumerable<ILantariaDataEntityIdentifier> GetAllowedIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            if (identifiers == null)
            {
                return Enumerable.Empty<ILantariaDataEntityIdentifier>();
            }

            var c = identifiers.Count();

            if (c == 0)
            {
                return Enumerable.Empty<ILantariaDataEntityIdentifier>();
            }

            var returnValue = new List<ILantariaDataEntityIdentifier>(c);
            foreach (ILantariaDataEntityIdentifier identifier in identifiers.Where(i => i != null))
            {
                // Only identifiers recorded by Initialize pass this step.
                if (!_dataManagerProvidedDataEntityIdentifier.TryGetValue(identifier, out var dataEntityFromDataManager))
                {
                    _logger.Error($"{identifier} cannot be sent to client because the data entity was not found in the data manager");
                    continue;
                }

                /*
                   The entity acquired from the datamanager is considered in this particular scenario definition as
                   the "source of truth" therefore we query the configurationmanager and acquire the entity from it,
                   and then we check for additional errors like wrong revision and license issues, others can be added.
                 */
                if (!_configurationManager.TryGetDataEntityFromActiveConfigurationOrGatewayActiveConfigurations(
                    dataEntityFromDataManager.Id, out var dataEntityFromConfigurationManager))
                {
                    _logger.Error($"{identifier} cannot be sent to client because the data entity was not found in the configuration manager");
                    continue;
                }

                if (identifier.ConfigurationRevision != dataEntityFromConfigurationManager.Revision)
                {
                    _logger.Error($"{identifier} cannot be sent to client because of an invalid configuration revision");
                }

                // Categories other than Static and Dynamic match neither case and are always
                // added.
                var category = dataEntityFromDataManager.DataType.GetCategory();

                lock (_licensingOperationsLock)
                {
                    // For example, an identifier of a static entity while
                    // _canSendStaticDataForLive is false reaches the continue, which leaves the
                    // lock and moves on to the next identifier without adding it.
                    switch (category)
                    {
                        case DataCategory.Static:
                        {
                            if (!_canSendStaticDataForLive)
                            {
                                _logger.Warning("Cannot send static data to client because it is not allowed with current license state.");
                                continue;
                            }
                            break;
                        }
                        case DataCategory.Dynamic:
                        {
                            if (!_canSendDynamicDataForLive)
                            {
                                _logger.Warning("Cannot send dynamic data to client because it is not allowed with current license state.");
                                continue;
                            }
                            break;
                        }
                    }

                    returnValue.Add(identifier);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// The group counts as disposed once the mode controller map is empty, which only Dispose
        /// causes.
        /// </summary>
        private void CheckGroupState()
        {
            if (_controllers == null || _controllers.Count == 0)
            {
                throw new ObjectDisposedException(Name);
            }
        }

        /// <summary>
        /// Requires the data manager to be in the Started state and, on the first successful call,
        /// registers the data manager as a data provider of this group.
        /// </summary>
        private void CheckDataManagerState()
        {
            if (_dataManager.State != ComponentState.Started)
            {
                throw new LantariaServerException(Resources.LiveDataGroupLiveDataManagerNotStarted);
            }

            if (!_isDataManagerRegisteredAsDataProvider)
            {
                RegisterDataProvider(_dataManager);
            }
        }

        /// <summary>
        /// Both handlers re-raise the collection's events with the original sender and arguments.
        /// </summary>
        private void OnDataConsumerEntityControllerRemoved(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
        {
            ControllerRemoved?.Invoke(sender, args);
        }

        private void OnDataConsumerEntityControllerCreated(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
        {
            ControllerCreated?.Invoke(sender, args);
        }

        private void OnLicenseStateChanged(object sender, LicenseStateChangedEventArgs e)
        {
            HandleLicenseStateChanged();
        }

        /// <summary>
        /// Both flags depend on the first license check: if it fails, or if any check throws
        /// LicenseException, dynamic and static live data are both disabled; otherwise each flag is
        /// set by its own check. The lock keeps GetAllowedIdentifiers from reading a half-updated
        /// pair.
        /// </summary>
        private void HandleLicenseStateChanged()
        {
            lock (_licensingOperationsLock)
            {
                try
                {
                    if (LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, 8388608))
                    {
                        _canSendDynamicDataForLive = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, 524288);
                        _canSendStaticDataForLive = LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, 1048576);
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

        /// <summary>
        /// Both queue event handlers only log a warning; they do not change queue or group state.
        /// </summary>
        private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> arg1, string arg2)
        {
            _logger.Warning("Live data group queue free space has been greater than the threshold for some time.");
        }

        private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> arg1, string arg2)
        {
            _logger.Warning("Live data group queue capacity has been reached");
        }
    }
}
