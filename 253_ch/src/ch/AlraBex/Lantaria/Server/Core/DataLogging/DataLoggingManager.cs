/*
 * Collects live data from the data manager, decides per storage rule what must be stored, and
 * writes data, events and states through writers obtained from the storage manager. ConsumeData
 * only enqueues into a bounded blocking queue; a single monitored worker thread dequeues each
 * item, filters it for every storage rule evaluator, runs the evaluators in parallel and logs the
 * merged or per-evaluator results. OnInitialize must run first, building the consumer and provider
 * controllers, the evaluators, the queue and the thread, while OnStart/OnStop only fetch and
 * release the writers and toggle the logging flag; OnUninitialize drains and tears everything
 * down. Storage manager disk-space events switch the evaluators' LogData flag and publish system
 * events both to consumers of this manager and to the events store. The evaluator list also serves
 * as the lock shared by the worker thread, OnStart and the disk-space handlers.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorage;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using static ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.DataCreationFlag;
using static ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType;
using System.Threading;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    /// <summary>
    /// Implementation of the <see cref="IDataLoggingManager"/> and <see cref="IDataConsumer"/> interfaces to provide data logging management for an LANTARIA server API.
    /// </summary>
    /// <seealso cref="CoreComponent" />
    public class DataLoggingManager : CoreComponent, IDataLoggingManager, IDataConsumer, IDataConsumerController, IDataHandler, IDataProvider
    {
        /// <summary>
        /// Capacity of the incoming queue and also the divisor of the queue-length percentage: for
        /// example 4096 queued items give 4096 * 100 / 16384 = 25.
        /// </summary>
        private const int QUEUE_SIZE = 16384; //=8192*2

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataLoggingManager));

        private readonly IPerformanceMonitoringService _performanceMonitoringService;
        private readonly IConfigurationManager _configurationManager;
        private readonly IStorageManager _storageManager;
        private readonly IDataManager _dataManager;
        private readonly IServerConfigurationManager _serverConfigurationManager;
        /// <summary>
        /// Used only when gateway data or event entities are collected, to map a gateway id to the
        /// identifier of that gateway's active configuration.
        /// </summary>
        private readonly IGatewayConfigurationIdentifierMappingService _gatewayConfigurationIdentifierMappingService;

        #region Fields

        /// <summary>
        /// Null before OnInitialize creates it and again after OnUninitialize disposes it;
        /// ConsumeData and the worker depend on that null check to tell whether data can still be
        /// queued.
        /// </summary>
        private LimitedSizeBlockingQueue<IConsumedData> _dataSourcesDataBlockingQueue;
        /// <summary>
        /// Created at the start of OnInitialize and disposed in OnUninitialize; while it is null
        /// RegisterDataProvider throws and UnregisterDataProvider does nothing.
        /// </summary>
        private DataConsumerEntityControllers _dataConsumerEntityControllers;
        /// <summary>
        /// Besides holding the evaluators, this list is the lock object: the worker thread holds it
        /// for a whole evaluation pass, so disk-space handlers and OnStart wait until the current
        /// item is processed.
        /// </summary>
        private readonly List<DataLoggingEvaluatorBase> _storageRuleEvaluators = new();
        /// <summary>
        /// Distributes this manager's own provided entities (queue and disk-space system events,
        /// state events) to registered consumers; only created when an active configuration exists.
        /// </summary>
        private DataProviderEntityControllers _dataProviderEntityControllers;

        /// <summary>
        /// The three writers exist only between OnStart and OnStop; outside that window they are
        /// null and the logging methods return early through the logging flag.
        /// </summary>
        private IDataWriter _dataWriter;
        private IEventsWriter _eventsWriter;
        private IStatesWriter _statesWriter;

        /// <summary>
        /// Worker thread running DataConsumerThreadWorker; its token source is cancelled during
        /// uninitialization to break the blocking Dequeue.
        /// </summary>
        private MonitoredThread _dataSourcesDataQueuerThread;
        private CancellationTokenSource _dataSourcesDataQueuerCancellationTokenSource;

        /// <summary>
        /// The usage and queue-length counters below are taken from this object and are reset to
        /// null when it is disposed.
        /// </summary>
        private DataLoggingManagerPerformanceCounters _performanceCounters;
        private IPerformanceCounter _usagePerformanceCounter;
        private IPerformanceCounter _queueLengthPerformanceCounter;

        /// <summary>
        /// Both entities are looked up in the server configuration; when one is absent, the
        /// matching queue event is not subscribed and no event is generated for it.
        /// </summary>
        private ILantariaSystemGeneratedEventEntity _capacityReachedEventEntity;
        private ILantariaSystemGeneratedEventEntity _capacityFreeEntity;

        /// <summary>
        /// Cache of each rule's UsedDataEntities keyed by rule id, filled lazily and cleared only
        /// in OnUninitialize.
        /// </summary>
        private readonly Dictionary<Guid, IEnumerable<IDataEntity>> _usedDataEntitiesByDataStorageRule = new();

        /// <summary>
        /// Set true in OnStart after the writers exist and false first thing in OnStop; every
        /// logging method returns without writing while it is false, so evaluation results produced
        /// outside a session are dropped.
        /// </summary>
        private bool _loggingEnabled;
        /// <summary>
        /// Loop condition of the worker; it is set before the thread starts, otherwise the loop
        /// would exit at once.
        /// </summary>
        private bool _isConsumerThreadRunning;

        /// <summary>
        /// Buffer length handed to the data storage rule evaluators; OnInitialize raises it to at
        /// least ten seconds.
        /// </summary>
        private TimeSpan _dataLoggingEvaluatorsBufferSize;
        #endregion

        /// <summary>
        /// The four disk-space event definitions whose system-generated entities from the server
        /// configuration are exposed in ProvidedEntities and raised by HandleEvent.
        /// </summary>
        private static readonly IEnumerable<ILantariaEventDefinition> _diskSpaceSystemEventDefinitions = new[]
                                                                                                       {
                                                                                                           EventDefinitionsProvider.LowDiskSpaceStopLoggingUp,
                                                                                                           EventDefinitionsProvider.LowDiskSpaceStopLoggingDown,
                                                                                                           EventDefinitionsProvider.LowDiskSpaceWarningDown,
                                                                                                           EventDefinitionsProvider.LowDiskSpaceWarningUp
                                                                                                       };

        /// <summary>
        /// Only stores the dependencies; all the work starts in OnInitialize. Every dependency
        /// except the gateway mapping service is checked and an ArgumentNullException names the
        /// missing one.
        /// </summary>
        public DataLoggingManager(
            IConfigurationManager configurationManager,
            IStorageManager storageManager,
            IDataManager dataManager,
            IServerConfigurationManager serverConfigurationManager,
            IPerformanceMonitoringService performanceMonitoringService,
            IGatewayConfigurationIdentifierMappingService gatewayConfigurationIdentifierMappingService)
        {
            _gatewayConfigurationIdentifierMappingService = gatewayConfigurationIdentifierMappingService;
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
            _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
            _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
            _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
            _performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
        }

         #region Properties

        public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.DataLoggingManager;

        /// <summary>
        /// The list includes EventManager and StatesCacheManager even though this class keeps no
        /// reference to them.
        /// </summary>
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
                                                                                           {
                                                                                               ComponentIdentifierProvider.ConfigurationManager,
                                                                                               ComponentIdentifierProvider.DataManager,
                                                                                               ComponentIdentifierProvider.StorageManager,
                                                                                               ComponentIdentifierProvider.ServerConfigurationManager,
                                                                                               ComponentIdentifierProvider.EventManager,
                                                                                               ComponentIdentifierProvider.StatesCacheManager
                                                                                           };

        /// <summary>
        /// Reads the consumer controllers field directly, so it can only be read between
        /// OnInitialize and OnUninitialize, when that field is not null.
        /// </summary>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        public string Name => nameof(DataLoggingManager);

        /// <summary>
        /// Filled by InitializeDataProvider as a dictionary keyed by entity identifier and set back
        /// to null in OnUninitialize; HandleEvent searches its values for system events.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; private set; }

        public string ProviderName => "LANTARIA Data Logging Manager";

        /// <summary>
        /// Gets the data handler identifier.
        /// </summary>
        /// <value>
        /// The data handler identifier.
        /// </value>
        public DataHandlerIdentifier Identifier { get; } = new(new Guid("AC893D0B-388E-42C0-82B4-6985E69040FF"));

        /// <summary>
        /// Gets the minimum update rate.
        /// </summary>
        /// <remarks>
        /// Property not used for the data logging manager
        /// </remarks>
        /// <value>
        /// The minimum update rate.
        /// </value>
        public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a controller is created in SourceDataConsumptionManager class.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <summary>
        /// Occurs when a controller is removed in SourceDataConsumptionManager class.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        /// <summary>
        /// Occurs when the minimum data value has changed.
        /// </summary>
        public event EventHandler MinimumUpdateRateChanged;

        #endregion

        #region IDataConsumerModel

        /// <summary>
        /// Runs on the provider's thread and only queues the data; filtering, evaluation and
        /// writing happen later on the worker thread. Data arriving while the queue is null, before
        /// OnInitialize creates it or after OnUninitialize, is dropped without error.
        /// </summary>
        public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
        {
            // Check if the manager is not disposed during or after the initialization process
            if (_dataSourcesDataBlockingQueue != null)
            {
                // An exception is thrown to the producer thread if the thread_safe queue is closed
                _dataSourcesDataBlockingQueue.Enqueue(consumedData);
                // Updated after the enqueue so the percentage includes the item just added.
                UpdateQueueLengthPerformanceCounter();
            }
        }

        /// <summary>
        /// Registers the specified data provider.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        /// <exception cref="System.InvalidOperationException">Manager not initialized</exception>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            // Check if the current instance is the right one to consume the data comming from the provided data source
            if (_dataConsumerEntityControllers == null)
            {
                throw new InvalidOperationException("Manager not initialized");
            }

            // Registers the consumer with the data source.
            // This can have a limitation. A consumer can only consume data from a limited amount of data source (count source) 
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Unregisters the specified data provider.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            // Becomes a no-op once OnUninitialize has disposed and cleared the controllers.
            _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
        }

        /// <summary>
        /// Registers a consumer of the entities this manager provides; it needs
        /// InitializeDataProvider to have run, which only happens when an active configuration
        /// exists.
        /// </summary>
        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            if (_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException($"{nameof(_dataProviderEntityControllers)} is null");
            }

            _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Null-conditional so that calls after uninitialization do nothing.
            _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        #endregion

#region IDataLoggingManager

        /// <summary>
        /// Gets the data storage rule used data entities.
        /// </summary>
        /// <param name="dataStorageRule">The data storage rule.</param>
        /// <returns>The list of <see cref="IDataEntity"/> used by a <see cref="DataStorageRule"/></returns>
        public IEnumerable<IDataEntity> GetDataStorageRuleUsedEntities(DataStorageRule dataStorageRule)
        {
            // The first call for a rule id evaluates UsedDataEntities and stores that enumerable;
            // later calls with any rule carrying the same id return the stored one until
            // OnUninitialize clears the cache.
            if (!_usedDataEntitiesByDataStorageRule.TryGetValue(dataStorageRule.Id, out IEnumerable<IDataEntity> dataEntities))
            {
                dataEntities = dataStorageRule.UsedDataEntities;
                _usedDataEntitiesByDataStorageRule.Add(dataStorageRule.Id, dataEntities);
            }

            return dataEntities;
        }

#endregion

#region CoreComponent implementation

        /// <summary>
        /// This method is called upon the initialization of the current instance.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// activeConfiguration
        /// or
        /// </exception>
        protected override void OnInitialize()
        {
            // Read from the editable server configuration at each initialization, then clamped
            // below.
            _dataLoggingEvaluatorsBufferSize = _serverConfigurationManager.EditableServerConfiguration.DataLoggingEvaluatorsBufferSize;

            TimeSpan minimumDataLoggingEvaluatorsBufferSize = TimeSpan.FromSeconds(10);
            // Example: a configured value of 3 seconds logs a warning and 10 seconds is used
            // instead; values of 10 seconds or more are kept as they are.
            if (_dataLoggingEvaluatorsBufferSize < minimumDataLoggingEvaluatorsBufferSize)
            {
                _logger.Warning($"The {nameof(_dataLoggingEvaluatorsBufferSize)} value is {_dataLoggingEvaluatorsBufferSize.Seconds} seconds. " +
                                $"The minimum possible value is {minimumDataLoggingEvaluatorsBufferSize.Seconds} seconds. The minimum value will be used.");
                _dataLoggingEvaluatorsBufferSize = minimumDataLoggingEvaluatorsBufferSize;
            }

            // initialize the source data consumer manager
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            // The inner collection's events are re-raised as they arrive, passing its own sender
            // and arguments through unchanged.
            _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
            _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

            // if there is an active configuration register the sources
            if (_configurationManager.ActiveConfiguration != null)
            {
                // Must precede RegisterDataConsumer, which throws while the provider controllers
                // have not been created.
                InitializeDataProvider(_configurationManager.ActiveConfiguration);
                // Makes the data manager a consumer of this manager's provided entities, so system
                // events raised here reach it.
                RegisterDataConsumer(_dataManager);
            }

            // Without an active configuration initialization ends here: no evaluators, queue or
            // worker thread are created, ConsumeData drops everything and OnStart returns false.
            LantariaConfiguration activeConfiguration = _configurationManager.ActiveConfiguration;
            if (activeConfiguration == null)
            {
                return;
            }

            //register the storage manager low disk space events
            _storageManager.LowDiskSpaceCriticalDown += OnStorageManagerLowDiskSpaceCriticalDown;
            _storageManager.LowDiskSpaceCriticalUp += OnStorageManagerLowDiskSpaceCriticalUp;
            _storageManager.LowDiskSpaceWarningDown += OnStorageManagerLowDiskSpaceWarningDown;
            _storageManager.LowDiskSpaceWarningUp += OnStorageManagerLowDiskSpaceWarningUp;

            // The counters are created with the server instance name taken from the global
            // configuration.
            _performanceCounters = new DataLoggingManagerPerformanceCounters(_performanceMonitoringService, _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName);
            _usagePerformanceCounter = _performanceCounters.DataLoggingManagerUsageCounter;
            _queueLengthPerformanceCounter = _performanceCounters.DataLoggingManagerQueueLengthCounter;

            // From here the data manager may call ConsumeData; items arriving before the queue is
            // created further down are dropped by the null check there.
            _dataManager.RegisterDataConsumer(this);

            // A single snapshot of the disk state decides the initial LogData of every evaluator
            // and which disk-space events are raised at the end.
            DiskSpaceInformation dsInfo = _storageManager.GetDiskSpaceInformation();

            // Each active gateway configuration plus the server's own; Union removes duplicates,
            // so a configuration listed twice is handed to the states evaluator once.
            IEnumerable<LantariaConfiguration> lantariaConfigurations =
                _configurationManager.GetGatewayActiveConfigurations().Select(c => c.Configuration)
                                     .Union(new[] { activeConfiguration });

            //initialize the evaluators
            lock (_storageRuleEvaluators)
            {
                // When disk space is already critical every evaluator starts with logging turned
                // off until a CriticalUp event arrives.
                bool shouldLogData = !dsInfo.DiskSpaceCritical;
                // Evaluators end up in the list in this order: data storage rule evaluators, the
                // single states evaluator, then the events evaluator.
                InitializeDataStorageGroupEvaluators(activeConfiguration, shouldLogData);
                InitializeStatesEvaluator(lantariaConfigurations, shouldLogData);
                InitializeEventsStorageGroupEvaluators(activeConfiguration, shouldLogData);
            }

            // Created only after the evaluators exist, so the first dequeued item already finds a
            // complete evaluator list.
            _dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(QUEUE_SIZE, $"{nameof(DataLoggingManager)} queue");
            // Queue events are subscribed before the worker starts so capacity changes from the
            // first item on are reported.
            RegisterQueueEvents(_dataSourcesDataBlockingQueue);

            // starts the data consummer thread
            _isConsumerThreadRunning = true;
            _dataSourcesDataQueuerCancellationTokenSource = new CancellationTokenSource();
            _dataSourcesDataQueuerThread = new MonitoredThread(DataConsumerThreadWorker, "Data Logging Manager");
            // The worker now blocks on Dequeue until data arrives or the token is cancelled.
            _dataSourcesDataQueuerThread.Thread.Start();

            // The initial disk state is reported after the worker starts. Since the logging flag
            // stays false until OnStart, HandleEvent can provide these events to consumers now,
            // but LogEvents does not write them to the events store yet.
            if (dsInfo.DiskSpaceWarning)
            {
                LogMessageDiskSpaceWarningLimitReached(dsInfo.WarningDescription, dsInfo.CriticalDescription);
                HandleEvent(EventDefinitionsProvider.LowDiskSpaceWarningDown, dsInfo.WarningDescription);
            }

            if (dsInfo.DiskSpaceCritical)
            {
                LogMessageDataLoggingStopped(dsInfo.CriticalDescription);
                HandleEvent(EventDefinitionsProvider.LowDiskSpaceStopLoggingDown, dsInfo.CriticalDescription);
            }
        }

        /// <summary>
        /// This method is called when this instance is uninitialized.
        /// </summary>
        protected override void OnUninitialize()
        {
            // Cleared first so a later initialization recomputes each rule's used entities from
            // the new configuration.
            _usedDataEntitiesByDataStorageRule.Clear();

            //unregister the storage manager low disk space events
            _storageManager.LowDiskSpaceCriticalDown -= OnStorageManagerLowDiskSpaceCriticalDown;
            _storageManager.LowDiskSpaceCriticalUp -= OnStorageManagerLowDiskSpaceCriticalUp;
            _storageManager.LowDiskSpaceWarningDown -= OnStorageManagerLowDiskSpaceWarningDown;
            _storageManager.LowDiskSpaceWarningUp -= OnStorageManagerLowDiskSpaceWarningUp;

            // Stops new data from the data manager before the queue is closed.
            _dataManager.UnregisterDataConsumer(this);

            // stops the data consummer queue
            if (_dataSourcesDataBlockingQueue != null)
            {
                // Detached first so closing the queue below raises no capacity events through this
                // manager.
                UnregisterQueueEvents(_dataSourcesDataBlockingQueue);

                //discontinue data enqueue and dequeue
                _dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems(); //added to avoid deadlock in the queue producer
                // Called only after the wait above returns; the cancellation makes the worker's
                // blocking Dequeue throw OperationCanceledException, which ends the worker loop.
                _dataSourcesDataQueuerCancellationTokenSource?.Cancel();

                // Setting the field to null makes any later ConsumeData call drop its data.
                _dataSourcesDataBlockingQueue.Dispose();
                _dataSourcesDataBlockingQueue = null;
            }

            // stops the data consummer thread
            _isConsumerThreadRunning = false;
            // Join waits until the worker has left its loop, so the evaluators are not disposed
            // while it may still be using them.
            _dataSourcesDataQueuerThread?.Thread.Join();
            // Disposed only after the join, when the worker no longer reads the token.
            _dataSourcesDataQueuerCancellationTokenSource?.Dispose();
            _dataSourcesDataQueuerThread = null;

            // clears the data storage rule evaluators
            lock (_storageRuleEvaluators)
            {
                // Disposed under the same lock the worker uses for each evaluation pass.
                foreach (DataLoggingEvaluatorBase evaluator in _storageRuleEvaluators)
                {
                    evaluator.Dispose();
                }

                _storageRuleEvaluators.Clear();
            }


            _performanceCounters?.Dispose();
            _performanceCounters = null;

            _usagePerformanceCounter = null;
            _queueLengthPerformanceCounter = null;

            // uninitializes all consumed entities as configured
            if (_dataManager != null && _dataProviderEntityControllers != null)
            {
                // Removes the data manager from the provider controllers before they are disposed
                // below.
                UnregisterDataConsumer(_dataManager);
            }

            ProvidedEntities = null;

            // After these lines RegisterDataProvider and RegisterDataConsumer throw until the next
            // OnInitialize.
            _dataProviderEntityControllers?.Dispose();
            _dataProviderEntityControllers = null;

            _dataConsumerEntityControllers?.Dispose();
            _dataConsumerEntityControllers = null;

        }

        /// <summary>
        /// This method is called upon starting a new session.
        /// </summary>
        /// <returns></returns>
        protected override bool OnStart()
        {
            // No active configuration means no evaluators and no queue were created, so the
            // session start is refused and no writers are requested.
            if (_configurationManager.ActiveConfiguration == null)
            {
                return false;
            }

            // Each writer is taken from the matching storage access and owned here until OnStop
            // disposes it.
            _dataWriter = _storageManager.DataAccess.GetWriter();
            _eventsWriter = _storageManager.EventsAccess.GetWriter();
            _statesWriter = _storageManager.StatesAccess.GetWriter();
            // Enabled only after all three writers are assigned, so the logging methods are
            // guarded while any of them is still null.
            _loggingEnabled = true;

            //initialize data entities values
            lock (_storageRuleEvaluators)
            {
                // Asks every consumed entity controller of every evaluator for its current values
                // at the start of the session; the lock keeps the worker from evaluating during
                // this pass.
                foreach (DataLoggingEvaluatorBase evaluator in _storageRuleEvaluators)
                {
                    foreach (IDataConsumerEntityController dce in evaluator.ConsumedEntityControllers.Values.SelectMany(c => c))
                    {
                        dce.GetCurrentValues();
                    }
                }
            }

            _logger.Information("Data logging enabled");
            return true;
        }

        protected override void OnStop()
        {
            // Logging is switched off before any writer is disposed, so the logging methods return
            // early instead of using a writer that is going away.
            _loggingEnabled = false;
            _dataWriter?.Dispose();
            _dataWriter = null;

            _eventsWriter?.Dispose();
            _eventsWriter = null;

            _statesWriter?.Dispose();
            _statesWriter = null;

            _logger.Information("Data logging disabled");
        }

#endregion

#region Private Methods

        /// <summary>
        /// Initializes the data storage group evaluators.
        /// </summary>
        private void InitializeDataStorageGroupEvaluators(LantariaConfiguration activeConfiguration, bool logData)
        {
            // Only active root groups are used; when the configuration has no DataLogging section
            // the array is null and the loop runs over an empty sequence.
            DataStorageGroupBase[] allRootDataGroupsToBeEvaluated =
                activeConfiguration.DataLogging?.AllRootDataGroups.Where(g => g.IsActive).ToArray();

            //evaluators will include Sensor, Gateway and Lantaria groups.
            foreach (DataStorageGroupBase dataStorageGroup in allRootDataGroupsToBeEvaluated ?? Enumerable.Empty<DataStorageGroupBase>())
            {
                // Groups without any active applicable rule produce no evaluators and are skipped.
                DataStorageRule[] dataLoggingGroupDataLoggingRules = dataStorageGroup.AllApplicableRules.Where(r => r.IsActive).ToArray();
                if (!dataLoggingGroupDataLoggingRules.Any())
                {
                    continue;
                }

                foreach (DataStorageRule dataLoggingOption in dataLoggingGroupDataLoggingRules)
                {
                    // For a log-all-gateway rule whose gateway is active with LogAllData set, the
                    // group's entity list is replaced by every data entity of that gateway's
                    // active configuration; when that configuration cannot be resolved the list
                    // ends up empty.
                    if (dataLoggingOption is LogAllGatewayDataLoggingRule logAllGatewayDataLoggingRule)
                    {
                        Gateway gateway = logAllGatewayDataLoggingRule.Gateway;
                        if (gateway.IsActive && gateway.LogAllData)
                        {
                            IEnumerable<IDataEntity> gatewayEntities = GetGatewayDataEntities(gateway);

                            dataStorageGroup.Entities.Clear();
                            gatewayEntities.ForEach(e => dataStorageGroup.Entities.Add(e));
                        }
                    }

                    // The factory may return several evaluators for one rule or none; a rule it
                    // cannot handle is skipped. ControllerGetter is how the evaluators obtain
                    // consumer controllers for their entities.
                    if (!DataLoggingEvaluatorFactory.TryCreateEvaluators(this, ControllerGetter, dataLoggingOption, logData, _dataLoggingEvaluatorsBufferSize,
                                                                         out IEnumerable<DataLoggingEvaluatorBase> newEvaluators))
                    {
                        continue;
                    }

                    // Only data storage rule evaluators raise pre-logging requests here; the
                    // states and events evaluators are added without this subscription.
                    newEvaluators.ForEach(e => e.PreLoggingRequested += OnDataStorageRuleEvaluatorPrePostLoggingRequested);

                    _storageRuleEvaluators.AddRange(newEvaluators);
                }
            }
        }




        /// <summary>
        /// Both lookups must succeed, gateway id to configuration identifier and then to an active
        /// gateway configuration; otherwise the gateway contributes no entities.
        /// </summary>
        private IEnumerable<IDataEntity> GetGatewayDataEntities(Gateway gateway)
        {
            if (_gatewayConfigurationIdentifierMappingService.TryGetConfigurationIdentifierForGateway(gateway.Id, out LantariaConfigurationIdentifier configurationIdentifierForGateway) &&
                _configurationManager.TryGetActiveGatewayConfiguration(configurationIdentifierForGateway, out LantariaConfiguration gatewayConfiguration))
            {
                return gatewayConfiguration.GetDataEntities();
            }

            return Enumerable.Empty<IDataEntity>();
        }

        /// <summary>
        /// Same two-step lookup as for data entities, keeping only event entities that are active.
        /// </summary>
        private IEnumerable<ILantariaEventEntity> GetGatewayEventsEntities(Gateway gateway)
        {
            if (_gatewayConfigurationIdentifierMappingService.TryGetConfigurationIdentifierForGateway(gateway.Id, out LantariaConfigurationIdentifier configurationIdentifierForGateway) &&
                _configurationManager.TryGetActiveGatewayConfiguration(configurationIdentifierForGateway, out LantariaConfiguration gatewayConfiguration))
            {
                return gatewayConfiguration.GetEventEntities().Where(e => e.IsEntityActive);
            }

            return Enumerable.Empty<ILantariaEventEntity>();
        }

        /// <summary>
        /// A single states evaluator covers the server configuration and every active gateway
        /// configuration together.
        /// </summary>
        private void InitializeStatesEvaluator(IEnumerable<LantariaConfiguration> activeConfigurations, bool logData)
        {
            _storageRuleEvaluators.Add(new StateEntitiesLoggingEvaluator(ControllerGetter, activeConfigurations, logData));
        }

        /// <summary>
        /// Builds one events group holding the active event entities of the server configuration
        /// plus those of each configured gateway, and evaluates it with a log-all-events rule.
        /// </summary>
        private void InitializeEventsStorageGroupEvaluators(LantariaConfiguration activeConfiguration, bool logData)
        {
            // The sequence is deferred; the gateway lookups inside the Concat chain run when
            // AddRange enumerates it.
            IEnumerable<ILantariaEventEntity> eventEntities = activeConfiguration.GetEventEntities().Where(e => e.IsEntityActive);
            if (activeConfiguration.GatewayGroup?.Gateways is not null)
            {
                foreach (Gateway gateway in activeConfiguration.GatewayGroup.Gateways)
                {
                    eventEntities = eventEntities.Concat(GetGatewayEventsEntities(gateway));
                }
            }

            EventsStorageGroup gatewayGroupDataStorageGroup = new EventsStorageGroup();
            gatewayGroupDataStorageGroup.Entities.AddRange(eventEntities);

            LogAllEventRule dataLoggingOption = new LogAllEventRule();
            gatewayGroupDataStorageGroup.Rules.Add(dataLoggingOption);
            // The created evaluator is cast to DataLoggingEvaluatorBase so it can join the shared
            // list; a type not deriving from it would make the cast throw.
            if (DataLoggingEvaluators.DataLoggingEvaluatorSelectorProvider.TryCreateEvaluator(ControllerGetter, dataLoggingOption, logData, out DataLoggingEvaluators.IEventDataLoggingEvaluator evaluator))
            {
                _storageRuleEvaluators.Add((DataLoggingEvaluatorBase)evaluator);
            }
        }

        /// <summary>
        /// Builds ProvidedEntities and the provider controllers from the server's system events and
        /// the configuration's state events, and keeps the queue event entities for
        /// RegisterQueueEvents.
        /// </summary>
        private void InitializeDataProvider(LantariaConfiguration activeConfiguration)
        {
            if (activeConfiguration.Server != null)
            {
                // if queue was in BACK OR READY_TO_BACK state and now it has gone to READY OR NORMAL state
                _capacityReachedEventEntity = activeConfiguration.Server.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.DataLoggingManagerQueueCapacityReached)) as ILantariaSystemGeneratedEventEntity;

                // if queue was in READY OR NORMAL state and now it has gone to BACK OR READY_TO_BACK state
                _capacityFreeEntity = activeConfiguration.Server.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.DataLoggingManagerQueueFreeThresholdReached)) as ILantariaSystemGeneratedEventEntity;
            }

            // Only the queue event entities that were found are exposed to consumers.
            List<ILantariaEntity> dynamicEntities = new List<ILantariaEntity>();
            if (_capacityReachedEventEntity != null)
            {
                dynamicEntities.Add(_capacityReachedEventEntity);
            }

            if (_capacityFreeEntity != null)
            {
                dynamicEntities.Add(_capacityFreeEntity);
            }

            // Keeps the system-generated server event entities whose definition is one of the four
            // disk-space definitions; with no server section the set is empty.
            IEnumerable<ILantariaEntity> diskSpaceSystemEntities = activeConfiguration.Server?.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>()
                                                                                .Where(i => _diskSpaceSystemEventDefinitions.Contains(i.Definition)) ?? Enumerable.Empty<ILantariaEntity>();

            // Union and Distinct drop repeated entities, but ToDictionary still throws when two
            // different entities share an identifier.
            ProvidedEntities = dynamicEntities
               .Union(
                      diskSpaceSystemEntities.Union(
                                                    activeConfiguration.GetEventEntities()
                                                                       .Where(e => e.Type == LantariaEventType.State &&
                                                                                   e.IsEntityActive))
                                             .Distinct())
               .ToDictionary(e => e.Identifier, e => e);

            _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);
            // Controllers for every provided entity are created here, before the data manager is
            // registered as their consumer in OnInitialize.
            _dataProviderEntityControllers.InitializeControllers();
        }

        /// <summary>
        /// Subscribes only to the queue events whose event entity exists in the configuration;
        /// UnregisterQueueEvents mirrors the same conditions.
        /// </summary>
        private void RegisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            if (_capacityReachedEventEntity != null)
            {
                queue.QueueLimitReached += OnQueueCapacityReached;
            }

            if (_capacityFreeEntity != null)
            {
                queue.QueueFreeThresholdReached += OnQueueFreeThresholdReached;
            }
        }

        private void UnregisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
        {
            if (_capacityReachedEventEntity != null)
            {
                queue.QueueLimitReached -= OnQueueCapacityReached;
            }

            if (_capacityFreeEntity != null)
            {
                queue.QueueFreeThresholdReached -= OnQueueFreeThresholdReached;
            }
        }

        /// <summary>
        /// Called when queue free threshold is reached.
        /// </summary>
        /// <param name="loggingQueue">The logging queue.</param>
        /// <param name="message">The message.</param>
        private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
        {
            GenerateQueueEvent(_capacityFreeEntity, message);
        }

        /// <summary>
        /// Called when the queue capacity is reached
        /// </summary>
        /// <param name="loggingQueue">The logging queue.</param>
        /// <param name="message">The message describing the queue event.</param>
        private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
        {
            GenerateQueueEvent(_capacityReachedEventEntity, message);
        }

        /// <summary>
        /// Generates a queue event, both queue capacity reached and queue free.
        /// </summary>
        /// <param name="eventEntity">The event entity.</param>
        /// <param name="eventComment">The event comment.</param>
        private void GenerateQueueEvent(ILantariaSystemGeneratedEventEntity eventEntity, string eventComment)
        {
            // The event item gets the same begin and end timestamp and is written straight through
            // LogEvents, not through HandleEvent, so it is not first provided to consumers the way
            // disk-space events are.
            if (eventEntity != null)
            {
                DateTime timestamp = LantariaEnvironment.Instance.Now;
                ConcurrentHashSet<EventItemNotification> eventItemNotifications = new ConcurrentHashSet<EventItemNotification>();
                LantariaSystemGeneratedEventItem eventItem = new LantariaSystemGeneratedEventItem(eventEntity, timestamp, timestamp, eventComment);
                EventItemNotification eventItemNotification = new EventItemNotification(new EventItemNotificationInformation(Addition), eventItem);
                // LogEvents expects a concurrent collection, so even a single notification is
                // wrapped in one.
                eventItemNotifications.AddRange(new[] { eventItemNotification });

                LogEvents(timestamp, eventItemNotifications);
            }
        }

        private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
        {
            //get all the data consumer entities the provided entity is registered to
            return Enumerable.Empty<IDataConsumerEntityController>();
        }

        /// <summary>
        /// Evaluators call this to obtain, for an entity, the consumer controller fed by the data
        /// manager with the requested creation flag.
        /// </summary>
        private IDataConsumerEntityController ControllerGetter(ILantariaEntity entity, DataCreationFlag dataCreationFlag)
        {
            return _dataConsumerEntityControllers.GetController(_dataManager, entity.Identifier, dataCreationFlag);
        }

        /// <summary>
        /// Handles an event.
        /// </summary>
        /// <param name="definition">The event definition.</param>
        private void HandleEvent(ILantariaEventDefinition definition, params string[] args)
        {
            // Finds the provided system event entity for the definition; SingleOrDefault throws if
            // two provided entities share it, and null ProvidedEntities yields null here.
            ILantariaSystemGeneratedEventEntity lantariaEventEntity = ProvidedEntities?.Values.OfType<ILantariaSystemGeneratedEventEntity>().SingleOrDefault(e => e.DefinitionId == definition.Id);

            // Happens when the event is not configured on the server, or when no active
            // configuration existed so ProvidedEntities was never set.
            if (lantariaEventEntity == null)
            {
                _logger.Error("Event '" + definition.Name + "' is not enabled in the configuration!");
                return;
            }

            // The event is raised only when a provider controller exists for the entity and is in
            // use by some consumer; otherwise nothing is provided or logged.
            if (_dataProviderEntityControllers.EntityControllerByEntityIdentifier.TryGetValue(lantariaEventEntity.Identifier, out IDataProviderEntityController dpEntityController) &&
                dpEntityController.IsUsed)
            {
                DateTime timestamp = LantariaEnvironment.Instance.Now;
                LantariaSystemGeneratedEventItem lantariaEventItem = new LantariaSystemGeneratedEventItem(lantariaEventEntity, timestamp, args);
                EventItemNotification eventItemNotification = new EventItemNotification(new EventItemNotificationInformation(Addition), lantariaEventItem);

                // Consumers of this manager receive the event first, then it is written to the
                // events store if logging is enabled.
                var consumedData = new ConsumedData(timestamp, Identifier, DataCreationFlag.FilteredDataHandled);
                consumedData.AddItem(eventItemNotification);
                _dataProviderEntityControllers.ProvideData(consumedData);
                ConcurrentHashSet<EventItemNotification> eventItemNotifications = new ConcurrentHashSet<EventItemNotification>();
                eventItemNotifications.AddRange(new[] { eventItemNotification });

                LogEvents(timestamp, eventItemNotifications);
            }
        }

        private void UpdateQueueLengthPerformanceCounter()
        {
            // Integer arithmetic truncates: 100 queued items give 10000 / 16384 = 0, and a full
            // queue gives 100.
            _queueLengthPerformanceCounter.RawValue = _dataSourcesDataBlockingQueue.Count * 100 / QUEUE_SIZE;
        }

        /// <summary>
        /// Worker loop of the dedicated thread: dequeue one item, evaluate it under the evaluator
        /// lock and log the results, then refresh the usage counter.
        /// </summary>
        private void DataConsumerThreadWorker()
        {
            try
            {
                Stopwatch sw = new Stopwatch();
                Stopwatch swPerformance = new Stopwatch();

                swPerformance.Start();

                while (_isConsumerThreadRunning)
                {
                    IConsumedData consumedData;
                    try
                    {
                        // Blocks until an item is available; a disposed queue or a cancelled token
                        // ends the worker instead of being logged as an error.
                        consumedData = _dataSourcesDataBlockingQueue.Dequeue(_dataSourcesDataQueuerCancellationTokenSource.Token);
                        UpdateQueueLengthPerformanceCounter();
                    }
                    catch (Exception ex) when (ex is ObjectDisposedException or OperationCanceledException)
                    {
                        _logger.Debug(ex, "Thread queue closed");
                        return;
                    }

                    // Start without reset, so processing time accumulates over many items until
                    // the usage counter is refreshed.
                    sw.Start();

                    lock (_storageRuleEvaluators)
                    {
                        // Pre-logged data is handled per evaluator: each gets its own result and
                        // writes its own pre-log buffer inside the parallel body.
                        if (consumedData.DataCreationFlag.HasFlag(PreLogged))
                        {
                            Parallel.ForEach(_storageRuleEvaluators, evaluator =>
                            {
                                bool hasData = false;
                                DataLoggingEvaluationResult result = new DataLoggingEvaluationResult();

                                try
                                {
                                    // Filter keeps only the items for entities this evaluator
                                    // consumes and reports whether anything remained.
                                    IConsumedData filteredData =
                                        DataProviderEntityControllers.Filter(this, consumedData, evaluator.ConsumedEntityControllers, out bool hasDataForEvaluator);

                                    if (hasDataForEvaluator)
                                    {
                                        // this method will be running in parallel
                                        evaluator.Evaluate(filteredData, result);

                                        hasData = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex, "Error evaluating pre-logged data with {Evaluator}", evaluator.Name);
                                }

                                if (hasData)
                                {
                                    try
                                    {
                                        // The handler id chooses the pre-log buffer the items are
                                        // written into; without it the items are not written.
                                        if (result.PreLoggingHandlerId.HasValue)
                                        {
                                            PreLogData(result.DataItemsToLog, result.PreLoggingHandlerId.Value);
                                        }
                                        else
                                        {
                                            _logger.Error("Data item prelogging is requested by at least one evaluator but no prelogging handler id was provider by the evaluator '{Evaluator}'",
                                                          evaluator.Name);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        _logger.Error(ex, "Error logging pre-logged data item with evaluator {Evaluator}", evaluator.Name);
                                    }

                                    // In the pre-logged branch only data items are written; any
                                    // event or state results are reported and discarded.
                                    if (result.EventItemsToLog.Any())
                                    {
                                        _logger.Error("An event has been evaluated although the current combined configuration should have blocked any the events for evaluation. This event value will be ignored. The corresponding evaluator is called '{Evaluator}'",
                                                      evaluator.Name);
                                    }

                                    if (result.StateItemsToLog.Any())
                                    {
                                        _logger.Error("A state has been evaluated although the current combined configuration should have blocked any the states for evaluation. This state value will be ignored.");
                                    }
                                }
                            });
                        }
                        else
                        {
                            // the consumed data is not yet logged.
                            bool hasData = false;
                            // A single result object is shared by all evaluators running in
                            // parallel, so every evaluator adds its items to the same concurrent
                            // collections.
                            DataLoggingEvaluationResult result = new DataLoggingEvaluationResult();
                            Parallel.ForEach(_storageRuleEvaluators, evaluator =>
                            {
                                try
                                {
                                    IConsumedData filteredData = DataProviderEntityControllers
                                        .Filter(this, consumedData, evaluator.ConsumedEntityControllers, out bool hasDataForEvaluator);

                                    if (hasDataForEvaluator)
                                    {
                                        // this method will be running in parallel
                                        evaluator.Evaluate(filteredData, result);
                                        // Only ever set to true, so concurrent writes from several
                                        // evaluators still leave it true when any evaluator had
                                        // data.
                                        hasData = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex, "Error evaluating data with evaluator {Evaluator}", evaluator.Name);
                                }
                            });

                            // Data, events and states are logged in that order inside one try
                            // block; an exception in one step skips the remaining steps for this
                            // item.
                            if (hasData)
                            {
                                try
                                {
                                    LogData(result.DataItemsToLog);
                                    LogEvents(consumedData.TimeStamp, result.EventItemsToLog);
                                    LogStates(result.StateItemsToLog);
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex, "Error logging non pre-logged data item");
                                }
                            }
                        }
                    }


                    sw.Stop();

                    // Refreshed once per counter interval: for example 250 ms of processing within
                    // 1000 ms elapsed gives a usage of 25.
                    if (swPerformance.Elapsed > PerformanceCounterValueGetter.TimeBetweenRequest)
                    {
                        long processTime = sw.ElapsedMilliseconds;
                        long timeLapsed = swPerformance.ElapsedMilliseconds;

                        _usagePerformanceCounter.RawValue = timeLapsed == 0 ? 0 : (processTime * 100) / timeLapsed;
                        swPerformance.Restart();
                        // The processing stopwatch is reset only here, so its time covers exactly
                        // the interval just reported.
                        sw.Reset();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the worker thread; from then on no further queued data
                // is evaluated.
                _logger.Fatal(ex, "Unhandled exception in the thread worker method");
            }
        }

        #region Data, Event and State Logging methods


        /// <summary>
        /// Writes each data item through the data writer when logging is enabled; the
        /// null-conditional skips items while the writer is null.
        /// </summary>
        void LogData(IConcurrentEnumerable<ILantariaDataItem> dataItems)
        {
            if (!_loggingEnabled)
            {
                return;
            }

            dataItems.ForEach(dataItem => _dataWriter?.Write(dataItem));
        }

        /// <summary>
        /// Writes each item into the pre-log buffer identified by bufferId instead of the normal
        /// data store.
        /// </summary>
        void PreLogData(IConcurrentEnumerable<ILantariaDataItem> dataItems, int bufferId)
        {
            if (!_loggingEnabled)
            {
                return;
            }

            dataItems.ForEach(dataItem => _dataWriter?.PreLogData(dataItem, bufferId));
        }

        /// <summary>
        /// Writes each event notification by its type; an unknown type throws, which stops the
        /// remaining notifications and is caught by the worker's logging try block.
        /// </summary>
        private void LogEvents(DateTime timestamp, IConcurrentEnumerable<EventItemNotification> eventItemNotifications)
        {
            if (!_loggingEnabled)
            {
                return;
            }

            List<EventItemNotification> newlyPersistedEventItemNotifications = null;

            eventItemNotifications.ForEach(eventItemNotification =>
                                           {
                                               switch (eventItemNotification.NotificationInformation.NotificationType)
                                               {
                                                   case Addition:
                                                       _eventsWriter.Insert(eventItemNotification.Item);
                                                       break;
                                                   case Update:
                                                       _eventsWriter.Update(eventItemNotification.Item);
                                                       break;
                                                   case Deletion:
                                                       _eventsWriter.Delete(eventItemNotification.Item);
                                                       break;
                                                   default:
                                                       throw new ArgumentOutOfRangeException();
                                               }

                                               // If the item has been saved to disk, inform the data manager that the item is now persisted
                                               // so that all connected servers can consume that information and be able to provide it 
                                               // over the local network.
                                               if (!eventItemNotification.Item.IsPersisted)
                                               {
                                                   newlyPersistedEventItemNotifications ??= new List<EventItemNotification>();
                                                   newlyPersistedEventItemNotifications.Add(new EventItemNotification(new EventItemNotificationInformation(Update), eventItemNotification.Item.CloneAsPersisted()));
                                               }
                                           });

            // The persisted-state updates are sent in one batch with the notification timestamp
            // passed in by the caller.
            if (newlyPersistedEventItemNotifications != null)
            {
                ConsumedData consumedData = new ConsumedData(timestamp, Identifier, DataCreationFlag.FilteredDataHandled);
                consumedData.AddItems(newlyPersistedEventItemNotifications);
                _dataProviderEntityControllers.ProvideData(consumedData);
            }
        }

        /// <summary>
        /// Writes state notifications in a fixed order from a copied snapshot of the concurrent
        /// collection.
        /// </summary>
        private void LogStates(IConcurrentEnumerable<StateItemNotification> stateItemNotifications)
        {
            if (!_loggingEnabled)
            {
                return;
            }

            // Deletions come first, then updates, then additions, each group ordered by
            // TimeStampBegin; for example an addition at 10:00 is written after a deletion at
            // 10:05.
            foreach (StateItemNotification stateItemNotification in stateItemNotifications.ToIEnumerableCopy().OrderBy(e => e, new StateItemNotificationComparer()))
            {
                switch (stateItemNotification.NotificationInformation.NotificationType)
                {
                    case Addition:
                        _statesWriter.Insert(stateItemNotification.Item);
                        break;
                    case Update:
                        _statesWriter.Update(stateItemNotification.Item);
                        break;
                    case Deletion:
                        _statesWriter.Delete(stateItemNotification.Item);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Compares two state item notification to make sure they are processed in the correct order by the data logging manager.
        /// </summary>
        private class StateItemNotificationComparer : IComparer<StateItemNotification>
        {
            /// <summary>
            /// Lower number sorts first; a notification type missing from this table makes Compare
            /// throw KeyNotFoundException.
            /// </summary>
            private static readonly Dictionary<LantariaItemNotificationType, int> _priorityDictionary = new()
                                                                                                   {
                                                                                                       {Deletion, 0},
                                                                                                       {Update, 1},
                                                                                                       {Addition, 2},
                                                                                                   };

            #region Implementation of IComparer<in StateItemNotification>

            /// <summary>
            /// Compares the specified x.
            /// </summary>
            /// <param name="x">The x.</param>
            /// <param name="y">The y.</param>
            /// <returns></returns>
            public int Compare(StateItemNotification x, StateItemNotification y)
            {
                // Null notifications sort before all others.
                if (x == null && y == null) return 0;
                if (x == null) return -1;
                if (y == null) return 1;

                int compareResult = _priorityDictionary[x.NotificationInformation.NotificationType].CompareTo(_priorityDictionary[y.NotificationInformation.NotificationType]);

                // Notifications of the same type are ordered by the begin timestamp of their item.
                return compareResult != 0
                           ? compareResult
                           : x.Item.TimeStampBegin.CompareTo(y.Item.TimeStampBegin);
            }

            #endregion
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Called when a logging evaluator requests prelogging of a datum.
        /// </summary>
        /// <param name="sender">The object which has generated the requests.</param>
        /// <param name="eventArgs">The <see cref="PreLoggingRequestEventArgs"/> instance containing the event data.</param>
        private void OnDataStorageRuleEvaluatorPrePostLoggingRequested(object sender, PreLoggingRequestEventArgs eventArgs)
        {
            // Copies the evaluator's pre-logging request into a PreLoggingInformation and forwards
            // it to the data manager, which performs the actual pre-logging.
            PreLoggingInformation preLoggingInformation = new PreLoggingInformation(eventArgs.DataEntities, eventArgs.DataRate, eventArgs.To,
                                                                                    eventArgs.PreLoggingRequestIdentifier, eventArgs.PreLoggingDuration);

            _dataManager.RequestLogging(preLoggingInformation);
        }

        /// <summary>
        /// Called when [storage manager low disk space critical].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="lowDiskSpaceEventArgs">The low disk space event arguments.</param>
        private void OnStorageManagerLowDiskSpaceCriticalUp(object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            // Critical Up means free space is back above the critical limit: logging is re-enabled
            // on every evaluator and the matching system event is raised.
            LogMessageDataLoggingStarted(lowDiskSpaceEventArgs.CriticalLimitDescription);

            lock (_storageRuleEvaluators)
            {
                _storageRuleEvaluators.ForEach(e => e.LogData = true);
            }

            HandleEvent(EventDefinitionsProvider.LowDiskSpaceStopLoggingUp, lowDiskSpaceEventArgs.CriticalLimitDescription);
        }

        /// <summary>
        /// Called when [storage manager low disk space critical down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="lowDiskSpaceEventArgs">The low disk space event arguments.</param>
        private void OnStorageManagerLowDiskSpaceCriticalDown(object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            // Critical Down turns logging off on every evaluator; data still flows through the
            // queue and evaluation, but evaluators are told not to log.
            LogMessageDataLoggingStopped(lowDiskSpaceEventArgs.CriticalLimitDescription);

            lock (_storageRuleEvaluators)
            {
                _storageRuleEvaluators.ForEach(c => c.LogData = false);
            }

            HandleEvent(EventDefinitionsProvider.LowDiskSpaceStopLoggingDown, lowDiskSpaceEventArgs.CriticalLimitDescription);
        }

        /// <summary>
        /// Called when [storage manager low disk space warning up].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="lowDiskSpaceEventArgs">The low disk space event arguments.</param>
        private void OnStorageManagerLowDiskSpaceWarningUp(object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            // The warning events only log a message and raise the system event; they do not change
            // evaluator logging.
            LogMessageDiskSpaceIsBiggerThanTheWarningLimit(lowDiskSpaceEventArgs.WarningLimitDescription);
            HandleEvent(EventDefinitionsProvider.LowDiskSpaceWarningUp, lowDiskSpaceEventArgs.WarningLimitDescription);
        }

        /// <summary>
        /// Called when [storage manager low disk space down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="lowDiskSpaceEventArgs">The low disk space event arguments.</param>
        private void OnStorageManagerLowDiskSpaceWarningDown(object sender, LowDiskSpaceEventArgs lowDiskSpaceEventArgs)
        {
            LogMessageDiskSpaceWarningLimitReached(lowDiskSpaceEventArgs.WarningLimitDescription, lowDiskSpaceEventArgs.CriticalLimitDescription);
            HandleEvent(EventDefinitionsProvider.LowDiskSpaceWarningDown, lowDiskSpaceEventArgs.WarningLimitDescription);
        }

        #endregion

        #region Logging Methods

        /// <summary>
        /// Logs the message [DISK SPACE: Data logging stopped]
        /// </summary>
        /// <param name="description">The description.</param>
        private void LogMessageDataLoggingStopped(string description)
        {
            // The four helpers below only format and log messages and keep no state.
            _logger.Error("DISK SPACE: Data logging stopped. " + description + " threshold reached.");
        }

        /// <summary>
        /// Logs the message [DISK SPACE: Data logging started].
        /// </summary>
        /// <param name="description">The description.</param>
        private void LogMessageDataLoggingStarted(string description)
        {
            _logger.Information("DISK SPACE: Data logging started. " + description + " threshold is now respected.");
        }

        /// <summary>
        /// Logs the message [DISK SPACE WARNING: ...].
        /// </summary>
        /// <param name="warningLimitDescription">The warning limit description.</param>
        /// <param name="criticalLimitDescription">The critical limit description.</param>
        private void LogMessageDiskSpaceWarningLimitReached(string warningLimitDescription, string criticalLimitDescription)
        {
            _logger.Warning($"DISK SPACE WARNING: {warningLimitDescription} limit reached before {criticalLimitDescription} limit!");
        }

        /// <summary>
        /// Logs the message [DISK SPACE: {...} threshold is respected].
        /// </summary>
        /// <param name="warningLimitDescription">The warning limit description.</param>
        private void LogMessageDiskSpaceIsBiggerThanTheWarningLimit(string warningLimitDescription)
        {
            _logger.Information($"DISK SPACE: {warningLimitDescription} threshold is now respected.");
        }
        #endregion

#endregion
    }
}
