/*
 * Routes data between its providers and its consumers. OnInitialize builds two controller sets:
 * one for data the manager receives from providers and one that hands data on to consumers. It
 * also indexes drivers and post-processings by the entity identifiers they provide, and registers
 * the manager as consumer, provider or both with drivers, post-processings, gateways and data
 * servers. OnStart creates a bounded blocking queue and a worker thread. ConsumeData enqueues
 * incoming data, and the worker dequeues it and passes it to the provider-side controllers.
 * RequestLogging widens a request with the source entities that pre-buffering post-processings
 * need, then sends one request to each driver in parallel. The expected order is OnInitialize,
 * OnStart, OnStop, OnUninitialize.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Environment = System.Environment;

namespace ch.AlraBex.Lantaria.Server.Core.Data;

[UsedImplicitly]
internal class DataManager : CoreComponent, IDataManager, IPrePostLoggingDataConsumer
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Capacity of the data queue, and also the denominator of the queue length percentage: 2048
    /// queued items report 25.
    /// </summary>
    private const int QUEUE_SIZE = 8192;

    /// <summary>
    /// Maps each entity identifier to the driver that provides it, so RequestData can group
    /// requested entities by driver. Dictionary.Add throws if two drivers provide the same
    /// identifier.
    /// </summary>
    private readonly Dictionary<ILantariaEntityIdentifier, IServerDriver> _driverByEntityIdentifier = new();
    /// <summary>
    /// Maps each entity identifier to the post-processing that provides it, so a request can be
    /// widened with that post-processing's source entities.
    /// </summary>
    private readonly Dictionary<ILantariaEntityIdentifier, IServerPostProcessing> _postProcessingByEntityIdentifier = new();

    /// <summary>
    /// Exists only from OnStart until OnStop. While it is null, ConsumeData drops incoming data.
    /// </summary>
    private LimitedSizeBlockingQueue<IConsumedData>? _dataSourcesDataBlockingQueue;
    private MonitoredThread? _dataSourcesDataQueuerThread;
    /// <summary>
    /// Its token is passed to the blocking Dequeue, so cancelling it lets the worker thread leave a
    /// wait on an empty queue.
    /// </summary>
    private CancellationTokenSource? _dataSourcesDataQueuerCancellationTokenSource;

    /// <summary>
    /// Consumer side: holds the providers registered with this manager and the controllers for the
    /// entities received from them.
    /// </summary>
    private DataConsumerEntityControllers? _dataConsumerEntityControllers;
    /// <summary>
    /// Provider side: built from the active entities; it delivers data to registered consumers and
    /// runs registered synchronous processors. It stays null when there is no active configuration.
    /// </summary>
    private DataProviderEntityControllers? _dataProviderEntityControllers;

    /// <summary>
    /// Set in OnInitialize. When false, OnStart refuses to start, and OnStop and OnUninitialize
    /// skip the queue teardown and unregistration.
    /// </summary>
    private bool _hasActiveConfiguration;
    private readonly IPerformanceMonitoringService _performanceMonitoringService;
    private readonly IServerConfigurationManager _serverConfigurationManager;
    private readonly IConfigurationManager _configurationManager;
    private readonly IServerDriver[] _serverDrivers;
    private readonly IServerGateway[] _serverGateways;
    private readonly IServerDataServer[] _dataServers;
    private readonly IServerPostProcessing[] _serverPostProcessings;
    private readonly ISynchronousPostProcessing[] _synchronousPostProcessings;

    private PerformanceCounters? _performanceCounters;
    private IPerformanceCounter? _usagePerformanceCounter;
    private IPerformanceCounter? _queueLengthPerformanceCounter;
    /// <summary>
    /// Taken from the server configuration. If either event entity is missing, the matching queue
    /// event is never subscribed.
    /// </summary>
    private ILantariaSystemGeneratedEventEntity? _capacityReachedEventEntity;
    private ILantariaSystemGeneratedEventEntity? _capacityFreeEntity;
    /// <summary>
    /// Loop condition of the worker thread. It is set before the thread starts and cleared in
    /// OnStop.
    /// </summary>
    private bool _isConsumerThreadRunning;

    public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.DataManager;
    public string Name => "Data manager";

    /// <summary>
    /// Dereferences the provider-side controllers, so it is valid only between a successful
    /// OnInitialize with an active configuration and OnUninitialize.
    /// </summary>
    public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity>? ProvidedEntities => _dataProviderEntityControllers!.ProvidedEntities;

    public string ProviderName => Name;

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
    [
        ComponentIdentifierProvider.Driver,
        ComponentIdentifierProvider.PostProcessing,
        ComponentIdentifierProvider.SynchronousPostProcessing,
        ComponentIdentifierProvider.ServerConfigurationManager,
        ComponentIdentifierProvider.Gateway,
        ComponentIdentifierProvider.ConfigurationManager,
        ComponentIdentifierProvider.DataServer
    ];

    /// <summary>
    /// Fixed identifier that stamps the consumed data the manager generates for queue events.
    /// </summary>
    public DataHandlerIdentifier Identifier { get; } = new(Guid.Parse("654bc5fd-c238-43c6-b09e-48b6a07af193"));

    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerCreated;
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerRemoved;
    public event EventHandler? MinimumUpdateRateChanged;
    public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers!.ConsumedEntityControllers;
    public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

    /// <summary>
    /// The first three services are required. The arrays are stored unchecked, and OnInitialize
    /// tests each one for null before iterating.
    /// </summary>
    public DataManager(IPerformanceMonitoringService performanceMonitoringService, 
                       IServerConfigurationManager serverConfigurationManager,
                       IConfigurationManager configurationManager,
                       IServerDriver[] serverDrivers, 
                       IServerPostProcessing[] serverPostProcessings, 
                       ISynchronousPostProcessing[] synchronousPostProcessings,
                       IServerGateway[] serverGateways,  
                       IServerDataServer[] dataServers)
    {
        _performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException(nameof(performanceMonitoringService));
        _serverConfigurationManager = serverConfigurationManager ?? throw new ArgumentNullException(nameof(serverConfigurationManager));
        _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
        _serverDrivers = serverDrivers;
        _serverPostProcessings = serverPostProcessings;
        _synchronousPostProcessings = synchronousPostProcessings;
        _serverGateways = serverGateways;
        _dataServers = dataServers;
    }

    /// <summary>
    /// Builds a new request whose entities are the requested ones plus extra source entities,
    /// without duplicates, and forwards it to the drivers. For example, a request for A, where A
    /// comes from a pre-buffering post-processing with sources S1 and S2, becomes A, S1, S2. Only
    /// entities that have a driver actually reach a driver.
    /// </summary>
    public void RequestLogging(PreLoggingInformation preLoggingInformation)
    {
        var serverPostProcessingNeededEntities = GetPostProcessingNeededEntitiesToHandleRequestData(preLoggingInformation);
        var requestLoggingInformation = new PreLoggingInformation(preLoggingInformation.DataEntities.Union(serverPostProcessingNeededEntities).Distinct().ToArray(),
                                                                  preLoggingInformation.DataRate,
                                                                  preLoggingInformation.To,
                                                                  preLoggingInformation.PreLoggingRequestIdentifier,
                                                                  preLoggingInformation.PreLoggingDuration);
        RequestData(requestLoggingInformation);
    }

    /// <summary>
    /// Hands provider data over to the worker thread instead of processing it on the caller's
    /// thread. Before OnStart, or after OnStop has set the queue to null, the data is dropped.
    /// </summary>
    public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
    {
        if (_dataSourcesDataBlockingQueue is not null)
        {
            _dataSourcesDataBlockingQueue.Enqueue(consumedData);
            UpdateQueueLengthPerformanceCounter();
        }
    }

    /// <summary>
    /// Needs the provider-side controllers, which exist only after OnInitialize found an active
    /// configuration; otherwise it throws.
    /// </summary>
    public void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
        if (_dataProviderEntityControllers is null)
            throw new InvalidOperationException("Unexpected due to internal dependencies.");
        _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
    }

    /// <summary>
    /// The null-conditional call makes unregistering after OnUninitialize a no-op.
    /// </summary>
    public void UnregisterDataConsumer(IDataConsumer dataConsumer)
    {
        _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
    }

    public void RegisterDataProvider(IDataProvider dataProvider)
    {
        if (_dataConsumerEntityControllers is null)
            throw new InvalidOperationException("Unexpected due to internal dependencies.");
        _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
    }

    public void UnregisterDataProvider(IDataProvider dataProvider)
    {
        _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
    }

    public IDataConsumerEntityController GetConsumerEntityController(IDataProvider dataProvider, ILantariaDataEntityIdentifier dataEntityIdentifier, DataCreationFlag dataCreationFlag)
    {
        return _dataConsumerEntityControllers!.GetController(dataProvider, dataEntityIdentifier, dataCreationFlag);
    }

    /// <summary>
    /// Creates the consumer-side controllers before any registration, because the registrations
    /// below lead back into RegisterDataProvider, which throws while they are missing.
    /// </summary>
    protected override void OnInitialize()
    {
        _performanceCounters = new PerformanceCounters(_performanceMonitoringService, _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName);
        _usagePerformanceCounter = _performanceCounters.DataManagerUsageCounter;
        _queueLengthPerformanceCounter = _performanceCounters.DataManagerQueueLengthCounter;

        _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
        // Forwards the controller events unchanged, keeping the original sender.
        _dataConsumerEntityControllers.ControllerCreated += (c, a) => ControllerCreated?.Invoke(c, a);
        _dataConsumerEntityControllers.ControllerRemoved += (c, a) => ControllerRemoved?.Invoke(c, a);

        var lantariaConfiguration = _configurationManager.ActiveConfiguration;
        _hasActiveConfiguration = lantariaConfiguration is not null;

        // Without an active configuration, the provider-side controllers stay null and nothing
        // registers. OnStart then returns false.
        if (lantariaConfiguration is null)
            return;

        if (lantariaConfiguration.Server is not null)
        {
            // The as cast turns an entity with the matching definition into null when it is not
            // system generated, which disables that queue event.
            _capacityReachedEventEntity = lantariaConfiguration.Server.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.DataManagerQueueCapacityReached)) as ILantariaSystemGeneratedEventEntity;
            _capacityFreeEntity = lantariaConfiguration.Server.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.DataManagerQueueFreeThresholdReached)) as ILantariaSystemGeneratedEventEntity;
        }

        // Gathers the active entities of every gateway configuration and of the active
        // configuration. Union drops configurations that compare equal before the entities are
        // expanded.
        var entities = _configurationManager.GetGatewayActiveConfigurations().Select(c => c.Configuration)
                                            .Union(new[] { lantariaConfiguration })
                                            .SelectMany(c => c.GetAllActiveEntities())
                                            .ToList();

        // GetSourceDataControllers is passed in so that provider-side controllers can find the
        // consumer-side controllers that feed a provided entity.
        _dataProviderEntityControllers = new DataProviderEntityControllers(this, entities, GetSourceDataControllers);

        if (_serverDrivers != null)
        {
            foreach (var serverDriver in _serverDrivers)
            {
                var providedEntityIdentifiers = serverDriver!.ProvidedEntities?.Keys;

                // Drivers that provide no entities are neither indexed nor registered with.
                if (providedEntityIdentifiers is not null && providedEntityIdentifiers.Any())
                {
                    foreach (var providedEntityIdentifier in providedEntityIdentifiers)
                    {
                        _driverByEntityIdentifier.Add(providedEntityIdentifier, serverDriver);
                    }

                    serverDriver.RegisterDataConsumer(this);
                }
            }
        }

        if (_serverPostProcessings != null)
        {
            foreach (var serverPostProcessing in _serverPostProcessings)
            {
                var providedEntityIdentifiers = serverPostProcessing!.ProvidedEntities?.Keys;

                if (providedEntityIdentifiers is not null && providedEntityIdentifiers.Any())
                {
                    foreach (var providedEntityIdentifier in providedEntityIdentifiers)
                    {
                        _postProcessingByEntityIdentifier.Add(providedEntityIdentifier, serverPostProcessing);
                    }

                    // A post-processing both consumes from and provides to the manager, so it is
                    // registered in both directions.
                    serverPostProcessing.RegisterDataConsumer(this);
                    serverPostProcessing.RegisterDataProvider(this);
                }
            }
        }

        if (_synchronousPostProcessings != null)
        {
            foreach (var synchronousPostProcessing in _synchronousPostProcessings)
            {
                var providedEntityIdentifiers = synchronousPostProcessing?.ProvidedEntities.Keys;

                if (providedEntityIdentifiers is not null && providedEntityIdentifiers.Any())
                {
                    // Synchronous post-processings become processors inside the provider-side
                    // controllers. Unlike the asynchronous ones, they are not added to the
                    // identifier map.
                    _dataProviderEntityControllers.RegisterDataProcessor(synchronousPostProcessing);
                    synchronousPostProcessing!.RegisterDataConsumer(this);
                }
            }
        }

        if (_serverGateways != null)
        {
            foreach (var serverDriver in _serverGateways)
            {
                // A gateway that is not an IDataProvider yields null here and is skipped.
                var providedEntityIdentifiers = (serverDriver as IDataProvider)?.ProvidedEntities.Keys;

                if (providedEntityIdentifiers is not null && providedEntityIdentifiers.Any())
                {
                    serverDriver.RegisterDataConsumer(this);
                }
            }
        }

        if (_dataServers != null)
        {
            foreach (var dataServer in _dataServers)
            {
                // Every data server gets the manager as a provider, whatever entities it has.
                dataServer.RegisterDataProvider(this);
            }
        }
    }

    /// <summary>
    /// Reverses OnInitialize and then disposes both controller sets and the performance counters.
    /// It dereferences the counters, so OnInitialize must have run before it.
    /// </summary>
    protected override void OnUninitialize()
    {
        if (_hasActiveConfiguration)
        {
            if (_serverDrivers != null)
            {
                foreach (var serverDriver in _serverDrivers)
                {
                    serverDriver.UnregisterDataConsumer(this);
                }
            }

            if (_serverPostProcessings != null)
            {
                foreach (var serverPostProcessing in _serverPostProcessings)
                {
                    serverPostProcessing.UnregisterDataConsumer(this);
                    serverPostProcessing.UnregisterDataProvider(this);
                }
            }

            if (_synchronousPostProcessings != null)
            {
                foreach (var synchronousPostProcessing in _synchronousPostProcessings)
                {
                    synchronousPostProcessing.UnregisterDataConsumer(this);
                    synchronousPostProcessing.UnregisterDataProvider(this);
                }
            }

            if (_serverGateways != null)
            {
                foreach (var serverGateway in _serverGateways)
                {
                    serverGateway.UnregisterDataConsumer(this);
                }
            }

            if (_dataServers != null)
            {
                foreach (var dataServer in _dataServers)
                {
                    dataServer.UnregisterDataProvider(this);
                }
            }
        }

        // Clearing the maps lets a later OnInitialize add the same identifiers again without Add
        // throwing.
        _driverByEntityIdentifier.Clear();
        _postProcessingByEntityIdentifier.Clear();

        _dataConsumerEntityControllers?.Dispose();
        _dataConsumerEntityControllers = null;
        _dataProviderEntityControllers?.Dispose();
        _dataProviderEntityControllers = null;

        _performanceCounters!.Dispose();
    }

    /// <summary>
    /// Returns false when OnInitialize found no active configuration. The controllers are
    /// initialized before the queue exists, so the worker never delivers data to uninitialized
    /// controllers.
    /// </summary>
    protected override bool OnStart()
    {
        if (!_hasActiveConfiguration)
            return false;

        _dataProviderEntityControllers!.InitializeControllers();

        _dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(QUEUE_SIZE, "Data manager queue");
        RegisterQueueEvents(_dataSourcesDataBlockingQueue);
        _dataSourcesDataQueuerThread = new MonitoredThread(DataConsumerThreadWorker, "Data sources data handling thread", false);
        // The flag and the token source are set before the thread starts, so the worker sees a
        // true loop condition and a non-null token.
        _isConsumerThreadRunning = true;

        _dataSourcesDataQueuerCancellationTokenSource = new CancellationTokenSource();
        _dataSourcesDataQueuerThread.Thread.Start();

        return true;
    }

    protected override void OnStop()
    {
        if (_hasActiveConfiguration)
        {
            if (_dataSourcesDataBlockingQueue is not null)
            {
                UnregisterQueueEvents(_dataSourcesDataBlockingQueue);
                // The queue drains what is already queued and ignores new items; then cancellation
                // wakes the worker from its blocking Dequeue.
                _dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                _dataSourcesDataQueuerCancellationTokenSource?.Cancel();
            }

            // Clearing the flag and joining comes before the queue is disposed, so the worker
            // leaves through the cancellation exception and never reads a disposed queue.
            _isConsumerThreadRunning = false;
            _dataSourcesDataQueuerThread?.Thread.Join();
            _dataSourcesDataBlockingQueue?.Dispose();
            _dataSourcesDataBlockingQueue = null;

            _dataSourcesDataQueuerCancellationTokenSource?.Dispose();
            _dataSourcesDataQueuerThread = null;
        }
    }

    /// <summary>
    /// Subscribes only the events whose entity is configured. UnregisterQueueEvents uses the same
    /// conditions, so every subscription is matched by exactly one removal.
    /// </summary>
    private void RegisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
    {
        if (_capacityReachedEventEntity is not null)
        {
            queue.QueueLimitReached += OnQueueCapacityReached;
        }

        if (_capacityFreeEntity is not null)
        {
            queue.QueueFreeThresholdReached += OnQueueFreeThresholdReached;
        }
    }

    private void UnregisterQueueEvents(LimitedSizeBlockingQueue<IConsumedData> queue)
    {
        if (_capacityReachedEventEntity is not null)
        {
            queue.QueueLimitReached -= OnQueueCapacityReached;
        }

        if (_capacityFreeEntity is not null)
        {
            queue.QueueFreeThresholdReached -= OnQueueFreeThresholdReached;
        }
    }

    private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
    {
        GenerateQueueEvent(_capacityFreeEntity, message);
    }

    private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, string message)
    {
        GenerateQueueEvent(_capacityReachedEventEntity, message);
    }

    /// <summary>
    /// Emits a system generated event only when the entity is configured, has a provider-side
    /// controller, and that controller is in use. The data is stamped with the current time and
    /// carries one update notification. It goes straight to ProvideData so the notification does
    /// not wait behind the queue it reports on.
    /// </summary>
    private void GenerateQueueEvent(ILantariaSystemGeneratedEventEntity? eventEntity, string eventComment)
    {
        if (eventEntity is not null && 
            _dataProviderEntityControllers!.EntityControllerByEntityIdentifier.TryGetValue(eventEntity.Identifier, out var controller) &&
            controller.IsUsed)
        {
            var eventTimestamp = LantariaEnvironment.Instance.Now;
            var consumedData = new ConsumedData(eventTimestamp, Identifier, DataCreationFlag.StandardRateData);
            consumedData.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Update),
                                                           new LantariaSystemGeneratedEventItem(eventEntity, eventTimestamp, eventTimestamp, eventComment)));

            _dataProviderEntityControllers.ProvideData(consumedData);
        }
    }

    /// <summary>
    /// Groups the requested entities by their driver and sends each driver one request holding only
    /// its entities. Entities without a driver are dropped.
    /// </summary>
    private void RequestData(PreLoggingInformation preLoggingInformation)
    {
        IServerDriver? serverDriver = null;
        // The Where predicate stores the looked-up driver in the captured variable, and the
        // GroupBy key selector reads it straight away for the same element, because LINQ streams
        // each element through both steps in turn. Grouping finishes on the calling thread before
        // Parallel.ForEach hands groups to other threads.
        Parallel.ForEach(preLoggingInformation.DataEntities.Where(e => _driverByEntityIdentifier.TryGetValue(e.Identifier, out serverDriver))
                                                           .GroupBy(e => serverDriver!),
                         dataEntitiesByDriver =>
                         {
                             try
                             {
                                 dataEntitiesByDriver.Key.RequestData(new PreLoggingInformation(dataEntitiesByDriver, 
                                                                                                preLoggingInformation.DataRate,
                                                                                                preLoggingInformation.To,
                                                                                                preLoggingInformation.PreLoggingRequestIdentifier,
                                                                                                preLoggingInformation.PreLoggingDuration));
                             }
                             catch (Exception e)
                             {
                                 _logger.Error(e, "Impossible to request data from {driver}.", dataEntitiesByDriver.Key.ProviderName);
                             }
                         });
    }

    /// <summary>
    /// Collects the source entities that post-processings consuming pre-buffered data need in order
    /// to compute the requested entities. It uses the same captured-variable grouping as
    /// RequestData, and the HashSet removes sources shared by several entities.
    /// </summary>
    private IEnumerable<IDataEntity> GetPostProcessingNeededEntitiesToHandleRequestData(PreLoggingInformation preLoggingInformation)
    {
        var ret = new HashSet<IDataEntity>();
        IServerPostProcessing? serverPostProcessing = null;

        foreach (var dataEntityByServerPostProcessing in preLoggingInformation.DataEntities
                                                                              .Where(e => _postProcessingByEntityIdentifier.TryGetValue(e.Identifier, out serverPostProcessing))
                                                                              .GroupBy(e => serverPostProcessing))
        {
            serverPostProcessing = dataEntityByServerPostProcessing.Key;

            // Post-processings that do not consume pre-buffered data add nothing, so their sources
            // are not requested.
            if (serverPostProcessing!.ConsumedDataType.HasFlag(DataCreationFlag.PreBufferedData))
            {
                foreach (var dataEntity in dataEntityByServerPostProcessing)
                {
                    foreach (var sourceDataEntity in dataEntity.SourceEntities.OfType<IDataEntity>())
                    {
                        ret.Add(sourceDataEntity);
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Integer percentage of queue fill, computed in long. For example, 4096 items give 4096 * 100
    /// / 8192 = 50, and 81 items round down to 0.
    /// </summary>
    private void UpdateQueueLengthPerformanceCounter()
    {
        _queueLengthPerformanceCounter!.RawValue = (long)(_dataSourcesDataBlockingQueue?.Count ?? 0) * 100 / QUEUE_SIZE;
    }

    /// <summary>
    /// Runs on the worker thread until the flag is cleared or the blocking dequeue is cancelled or
    /// hits a disposed queue. It also measures how much of each time window is spent inside
    /// ProvideData.
    /// </summary>
    private void DataConsumerThreadWorker()
    {
        var usageStopwatch = new Stopwatch();
        var getControllerStopwatch = new Stopwatch();

        usageStopwatch.Start();

        // Keeps a local reference, so setting the field to null in OnStop does not affect the
        // loop.
        var dataSourcesDataBlockingQueue = _dataSourcesDataBlockingQueue;
        while (_isConsumerThreadRunning)
        {
            IConsumedData data;

            try
            {
                data = dataSourcesDataBlockingQueue!.Dequeue(_dataSourcesDataQueuerCancellationTokenSource!.Token);
                UpdateQueueLengthPerformanceCounter();
            }
            catch (Exception e) when (e is ObjectDisposedException or OperationCanceledException)
            {
                _logger.Debug(e, "An simple consumed data has been rejected because the queue is being stopped.");
                break;
            }

            // This stopwatch times only ProvideData, not the waiting inside Dequeue. Its total
            // divided by wall time is therefore the usage.
            getControllerStopwatch.Start();
            _dataProviderEntityControllers!.ProvideData(data);
            getControllerStopwatch.Stop();

            // The usage is recomputed only after an item has been processed, once the window
            // exceeds the request interval. For example, 300 ms in ProvideData over a 1000 ms
            // window gives 30.
            if (usageStopwatch.Elapsed > PerformanceCounterValueGetter.TimeBetweenRequest)
            {
                var controllerTime = getControllerStopwatch.ElapsedMilliseconds;
                var elapsedTime = usageStopwatch.ElapsedMilliseconds;

                // Guards against division by zero when no whole millisecond has elapsed.
                _usagePerformanceCounter!.RawValue = elapsedTime == 0 ? 0 : controllerTime * 100 / elapsedTime;

                usageStopwatch.Restart();
                getControllerStopwatch.Reset();
            }
        }
    }

    /// <summary>
    /// Callback for the provider-side controllers. For each registered provider that provides the
    /// entity, it returns a consumer-side controller taking both standard rate and pre-buffered
    /// data. With no matching provider, it logs an error and returns an empty list.
    /// </summary>
    private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
    {
        var registeredDataProviders = _dataConsumerEntityControllers!.RegisteredDataProviders;
        var result = new List<IDataConsumerEntityController>(registeredDataProviders.Length);

        for (var i = 0; i < registeredDataProviders.Length; i++)
        {
            var sourceDataProvider = registeredDataProviders[i];

            if (sourceDataProvider.ProvidedEntities.ContainsKey(providedEntity.Identifier))
            {
                result.Add(_dataConsumerEntityControllers.GetController(sourceDataProvider, providedEntity.Identifier, DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData));
            }
        }

        if (!result.Any())
        {
            _logger.Error("No controller found to get source data of entity {entityidentifier}.", providedEntity.Identifier);
        }

        return result;
    }
}
