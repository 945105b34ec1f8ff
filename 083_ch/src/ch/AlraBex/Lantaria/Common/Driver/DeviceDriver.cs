/*
 * Base class for drivers that collect a device's active entities once at construction, build alarm
 * evaluation and consumer/provider controllers around them, and push all outgoing data through the
 * provider controllers. Start initializes the provider controllers, hands their lookup to the
 * alarm state and event controllers, calls the subclass OnStart, and then creates a bounded
 * prelogging queue with a worker thread. Stop undoes these steps in reverse order.
 * HandlePreLoggingRequest queues requests once per Id. The worker asks TryGetData for past items
 * and provides them grouped by timestamp, flagged as pre-buffered so that alarm evaluation is
 * skipped for them. Connection changes send an event item and a connection state item through
 * ProvideData, then raise ConnectionStateChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.DataProviders.Alarms;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Common.Driver;

/// <summary>
///     Provides the base class for all device driver. The device driver is responsible for managing the execution and communication flow with another external module (the device).
/// </summary>
/// <remarks>
///     <see cref="DeviceDriver" /> provides a default implementation with properties such as <see cref="ProvidedEntities" /> and an implementation for some functions related to
///     <see cref="Lantaria.Configuration.Utils.DataHandling" /> consumer/provider pattern.
///     Please note that subclasses do not heavily depend on this framework to work properly, although for any distributed/dependent functionality, it is recommended to use it.
/// </remarks>
public abstract class DeviceDriver : IDeviceDriver, IDataConsumerController
{
    /// <summary>
    /// Capacity of the prelogging queue created in Start. The queue's limit and free-threshold
    /// notifications are turned into the capacity events below.
    /// </summary>
    private const int QUEUE_SIZE = 128;

    /// <summary>
    ///     Synchronization object to avoid starting and stopping drivers from multiple threads at once.
    /// </summary>
    private static readonly object _preLoggingRequestsQueueLock = new();

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DeviceDriver));
    /// <summary>
    /// Connection state entity of the device, or null if the device defines none. When it is null,
    /// connection changes only raise ConnectionStateChanged and provide no data.
    /// </summary>
    private readonly ILantariaStateEntity? _stateEntityDeviceConnection;
    /// <summary>
    /// Looked up with SingleOrDefault on definition id in the constructor. If either connection
    /// event entity is null, NotifyDeviceConnectionStatusChanged provides neither the event nor the
    /// state.
    /// </summary>
    private readonly ILantariaSystemGeneratedEventEntity? _eventEntityDeviceConnected;
    private readonly ILantariaSystemGeneratedEventEntity? _eventEntityDeviceDisconnected;
    /// <summary>
    /// Built from the static data entities that have at least one active alarm. They receive the
    /// provider controller lookup in Start and lose it in Stop.
    /// </summary>
    private readonly AlarmsStatesController _alarmsStatesController;
    private readonly AlarmsEventsController _alarmsEventsController;
    private readonly AlarmsSeveritiesEvaluator _alarmsSeveritiesEvaluator;
    /// <summary>
    /// Consumer side: controllers for entities this driver consumes from other providers. Its
    /// ControllerCreated and ControllerRemoved events are re-raised from this driver.
    /// </summary>
    private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
    /// <summary>
    /// Provider side: controllers for ProvidedEntities. Every outgoing ConsumedData ends up here,
    /// either through ProvideData or directly from GenerateQueueEvent.
    /// </summary>
    private readonly DataProviderEntityControllers _dataProviderEntityControllers;
    /// <summary>
    /// Creates state items only for the connection state entity. It is built with an empty array
    /// when the device has no such entity.
    /// </summary>
    private readonly StatesItemsCreator _statesItemsCreator;
    /// <summary>
    /// The thread, queue and token source are created together in Start and set back to null in
    /// Stop. A null queue makes HandlePreLoggingRequest drop requests and makes the worker exit.
    /// </summary>
    private MonitoredThread? _preLoggingRequestsHandlerThread;
    private LimitedSizeBlockingQueue<PreLoggingRequest>? _preLoggingRequestsQueue;
    private CancellationTokenSource? _preLoggingRequestsCancellationTokenSource;
    /// <summary>
    /// Loop condition of the worker. It is set to true before the thread starts and to false in
    /// Stop after the queue has been cancelled.
    /// </summary>
    private bool _isRunning;
    /// <summary>
    /// Capacity event entities, matched by definition with FirstOrDefault and an as-cast. Each one
    /// is null if it is missing or not system generated, and a null entity means its queue handler
    /// is never attached.
    /// </summary>
    private readonly ILantariaSystemGeneratedEventEntity? _capacityReachedEventEntity;
    private readonly ILantariaSystemGeneratedEventEntity? _capacityFreeEntity;
    /// <summary>
    /// Written only by HandleDeviceConnection and HandleDeviceDisconnection. It backs IsConnected
    /// and ConnectionState.
    /// </summary>
    private bool _isConnected;

    /// <summary>
    ///     Default Minimum Update Rate of the driver. When this rate is reached, the driver must provide data.
    /// </summary>
    public abstract TimeSpan DefaultMinimumUpdateRate { get; }

    /// <summary>
    ///     Gets a value indicating whether this instance is started.
    /// </summary>
    public abstract bool Started { get; protected set; }

    /// <summary>
    ///     Gets the Minimum Update Rate of the driver. When this rate is reached, the driver must provide data.
    /// </summary>
    public abstract TimeSpan MinimumUpdateRate { get; protected set; }

    /// <summary>
    ///     Gets the name of this device driver.
    /// </summary>
    public abstract string Name { get; }

    /// <summary>
    ///     Check the connection between the software and the hardware.
    /// </summary>
    public abstract bool CheckConnection();

    /// <summary>
    ///     Treatments applied when the driver is started.
    /// </summary>
    protected abstract void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);

    /// <summary>
    ///     Treatments applied when the driver is stopped.
    /// </summary>
    protected abstract void OnStop();

    /// <summary>
    ///     Treatments applied when the driver is disposed.
    /// </summary>
    protected abstract void OnDispose();

    /// <inheritdoc />
    public virtual event EventHandler<IDeviceDriver, EventArgs>? ConfigurationChanged;

    /// <inheritdoc />
    public event EventHandler<IDeviceDriver, EventArgs<ConnectedObjectConnectionState>>? ConnectionStateChanged;

    /// <inheritdoc />
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerCreated;

    /// <inheritdoc />
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerRemoved;

    /// <inheritdoc />
    public event EventHandler? MinimumUpdateRateChanged;

    /// <summary>
    ///     Gets the device.
    /// </summary>
    public IDevice Device { get; }

    /// <summary>
    ///     Gets the state of the connection.
    /// </summary>
    public ConnectedObjectConnectionState ConnectionState => IsConnected ? ConnectedObjectConnectionState.Connected : ConnectedObjectConnectionState.Disconnected;

    /// <summary>
    ///     Gets a value indicating whether this instance is connected.
    /// </summary>
    public bool IsConnected => _isConnected;

    /// <inheritdoc />
    public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; }

    /// <inheritdoc />
    public string ProviderName => Name;

    /// <inheritdoc />
    public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

    /// <summary>
    ///     List of prelogging requests waiting to be executed.
    /// </summary>
    private readonly Dictionary<Guid, PreLoggingRequest?> _requestsToExecute = new();

    /// <inheritdoc />
    public DataHandlerIdentifier Identifier { get; } = new(Guid.NewGuid());

    /// <summary>
    ///     Initializes a new instance of the <see cref="DeviceDriver" /> class.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="alarmEvaluatorFactoryService">Alarm factory service</param>
    /// <exception cref="System.ArgumentNullException">
    ///     Devices for DeviceDrivers.
    ///     or
    ///     Alarms Evaluator Factory Service.
    /// </exception>
    protected DeviceDriver(IDevice device, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
    {
        // The factory is checked before Device is assigned, so a null factory is reported even
        // when device is also null.
        if (alarmEvaluatorFactoryService == null)
        {
            throw new ArgumentNullException(nameof(alarmEvaluatorFactoryService));
        }

        Device = device ?? throw new ArgumentNullException(nameof(device));
        // The as-cast yields null for a matching entity that is not system generated, which later
        // disables the related queue event.
        _capacityReachedEventEntity =
            Device.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.DeviceDriverPreloggingQueueCapacityReached)) as
                ILantariaSystemGeneratedEventEntity;
        _capacityFreeEntity =
            Device.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.DeviceDriverPreloggingQueueFreeThresholdReached)) as
                ILantariaSystemGeneratedEventEntity;
        // GetProvidedDataEntities is virtual and runs here, before any subclass constructor body.
        // Its result is taken once and reused below for both ProvidedEntities and the alarm setup.
        var providedEntities = new List<ILantariaEntity>();
        var dataEntities = GetProvidedDataEntities();
        providedEntities.AddRange(GetProvidedEventEntities());
        providedEntities.AddRange(GetProvidedStateEntities());
        providedEntities.AddRange(GetProvidedStatusEntities());
        providedEntities.AddRange(dataEntities);

        // ToDictionary throws ArgumentException if two provided entities share an identifier, so
        // event, state, status and data identifiers must all be distinct.
        ProvidedEntities = providedEntities.ToDictionary(e => e.Identifier);
        // Only IStaticDataEntity instances with at least one active alarm take part in alarm
        // severity, event and state handling.
        AlarmableEntitiesProvider alarmableEntitiesProvider =
            new(dataEntities.OfType<IStaticDataEntity>().Where(e => e.Alarms.Any(a => a.IsActive)).ToArray());
        _alarmsStatesController =
            new AlarmsStatesController(alarmableEntitiesProvider.TreatedPoints, alarmableEntitiesProvider.TreatedEntities.Cast<IDataEntity>());
        _alarmsEventsController = new AlarmsEventsController(alarmableEntitiesProvider.TreatedEntities);
        _alarmsSeveritiesEvaluator = new AlarmsSeveritiesEvaluator(alarmableEntitiesProvider.TreatedEntities, alarmEvaluatorFactoryService);
        // Passes this driver as owner, so created and removed consumer controllers are surfaced
        // through this driver's own events.
        _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
        _dataConsumerEntityControllers.ControllerCreated += (o, a) => ControllerCreated?.Invoke(o, a);
        _dataConsumerEntityControllers.ControllerRemoved += (o, a) => ControllerRemoved?.Invoke(o, a);
        // GetSourceDataControllers is passed as a callback that gives each provided entity the
        // consumer controllers of its source entities.
        _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);
        // Registers this driver as a consumer controller on its own provider controllers.
        _dataProviderEntityControllers.RegisterDataConsumerController(this);

        _stateEntityDeviceConnection = Device.GetStateEntity(StatesDefinitionProvider.DeviceConnection.Definition.Id);
        // The creator is given either no entity or only the connection state entity, so
        // CreateStates in the connection notification deals with that single state.
        _statesItemsCreator = _stateEntityDeviceConnection == null
            ? new StatesItemsCreator(Array.Empty<ILantariaStateEntity>())
            : new StatesItemsCreator(new[] { _stateEntityDeviceConnection });

        // SingleOrDefault throws if the device has more than one system generated event with the
        // connection definition id. The same holds for disconnection below.
        _eventEntityDeviceConnected = Device.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>()
            .SingleOrDefault(e => e.DefinitionId.Equals(EventDefinitionsProvider.DeviceConnection.Id));
        _eventEntityDeviceDisconnected = Device.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>()
            .SingleOrDefault(e => e.DefinitionId.Equals(EventDefinitionsProvider.DeviceDisconnection.Id));
    }

    /// <inheritdoc />
    public void Start()
    {
        // The lock object is static, so Start and Stop of every driver instance are serialized
        // against each other, not only calls on the same instance.
        lock (_preLoggingRequestsQueueLock)
        {
            // Controllers are initialized before their lookup is handed to the alarm controllers
            // and before OnStart receives them, so the subclass starts with ready controllers.
            _dataProviderEntityControllers.InitializeControllers();
            _alarmsStatesController.SetControllers(_dataProviderEntityControllers.EntityControllerByEntityIdentifier);
            _alarmsEventsController.SetControllers(_dataProviderEntityControllers.EntityControllerByEntityIdentifier);
            // Set before the worker thread starts; otherwise its while loop would end at once.
            _isRunning = true;
            OnStart(_dataProviderEntityControllers);
            // The queue is named after the class and the device, for example "DeviceDriver-"
            // followed by Device.Name.
            _preLoggingRequestsQueue = new LimitedSizeBlockingQueue<PreLoggingRequest>(QUEUE_SIZE, $"{nameof(DeviceDriver)}-{Device.Name}");
            // Capacity handlers are attached before the thread starts and before any request can
            // be enqueued.
            RegisterQueueEvents(_preLoggingRequestsQueue);
            _preLoggingRequestsCancellationTokenSource = new CancellationTokenSource();
            _preLoggingRequestsHandlerThread = new MonitoredThread(PreLoggingRequestsHandlerWorker, "Prelogging request handler thread", false);
            _preLoggingRequestsHandlerThread.Thread.Start();
        }
    }

    /// <inheritdoc />
    public void Stop()
    {
        lock (_preLoggingRequestsQueueLock)
        {
            if (_preLoggingRequestsQueue != null)
            {
                // Handlers are detached first, so draining and disposing the queue raises no
                // capacity events.
                UnregisterQueueEvents(_preLoggingRequestsQueue);
                // Runs before Cancel so that requests already queued still reach the worker.
                // Cancelling and disposing afterwards makes a blocked Dequeue throw, which the
                // worker treats as shutdown.
                _preLoggingRequestsQueue.WaitEmptyQueueAndIgnoreIncomingItems();
                _preLoggingRequestsCancellationTokenSource?.Cancel();
                _preLoggingRequestsQueue.Dispose();
                // From here on HandlePreLoggingRequest ignores new requests, and the worker breaks
                // out when it reads the null queue.
                _preLoggingRequestsQueue = null;
            }

            _isRunning = false;
            // Join waits for the worker to finish, including any running TryGetData, before the
            // token source it reads is disposed and OnStop runs.
            _preLoggingRequestsHandlerThread?.Thread.Join();
            _preLoggingRequestsCancellationTokenSource?.Dispose();
            _preLoggingRequestsHandlerThread = null;
            _preLoggingRequestsCancellationTokenSource = null;
            OnStop();
            // The alarm controllers lose the provider controller lookup while the driver is
            // stopped. Start gives it back.
            _alarmsStatesController.SetControllers(default);
            _alarmsEventsController.SetControllers(default);
        }
    }

    /// <summary>
    /// Uses the same null checks as UnregisterQueueEvents, so each handler attached here is
    /// detached again in Stop.
    /// </summary>
    private void RegisterQueueEvents(LimitedSizeBlockingQueue<PreLoggingRequest> queue)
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

    private void UnregisterQueueEvents(LimitedSizeBlockingQueue<PreLoggingRequest> queue)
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

    private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<PreLoggingRequest> loggingQueue, string message) =>
        GenerateQueueEvent(_capacityFreeEntity, message);

    private void OnQueueCapacityReached(LimitedSizeBlockingQueue<PreLoggingRequest> loggingQueue, string message) =>
        GenerateQueueEvent(_capacityReachedEventEntity, message);

    /// <summary>
    /// The event is produced only when the entity has a provider controller that IsUsed. The item
    /// uses the current time as both its times and the queue message as its comment. It goes
    /// straight to the provider controllers, without ProvideData's alarm step.
    /// </summary>
    private void GenerateQueueEvent(ILantariaSystemGeneratedEventEntity? eventEntity, string eventComment)
    {
        if (eventEntity != null && _dataProviderEntityControllers.EntityControllerByEntityIdentifier.TryGetValue(eventEntity.Identifier, out var controller) &&
            controller.IsUsed)
        {
            var now = LantariaEnvironment.Instance.Now;
            ConsumedData consumedData = new(now, Identifier, DataCreationFlag.StandardRateData);
            LantariaSystemGeneratedEventItem systemGeneratedEventItem = new(eventEntity, now, now, eventComment);
            EventItemNotification eventItemNotification = new(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), systemGeneratedEventItem);
            consumedData.AddItem(eventItemNotification);
            _dataProviderEntityControllers.ProvideData(consumedData);
        }
    }

    /// <inheritdoc />
    public void AdaptMinimumUpdateRate(TimeSpan minimumUpdateRate)
    {
        // Zero selects the default. Any other value is capped at the default. With a 1 s default,
        // 250 ms stays 250 ms and 5 s becomes 1 s.
        var updateRate = minimumUpdateRate == TimeSpan.Zero ? DefaultMinimumUpdateRate : TimeSpan.FromTicks(Math.Min(minimumUpdateRate.Ticks, DefaultMinimumUpdateRate.Ticks));
        // MinimumUpdateRateChanged fires only when the effective rate actually changes.
        if (MinimumUpdateRate != updateRate)
        {
            MinimumUpdateRate = updateRate;
            MinimumUpdateRateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <inheritdoc />
    public void HandlePreLoggingRequest(PreLoggingRequest preLoggingRequest)
    {
        // Shares the lock with the worker, which sets an entry to null after dequeuing it. A
        // request whose Id is still queued is dropped, and the same Id can be queued again once
        // the worker has taken it.
        lock (_requestsToExecute)
        {
            if (_preLoggingRequestsQueue != null && (!_requestsToExecute.TryGetValue(preLoggingRequest.Id, out var request) || request == null))
            {
                _requestsToExecute[preLoggingRequest.Id] = preLoggingRequest;
                // Enqueue is called inside the lock, so the dictionary entry and the queue content
                // are updated together.
                _preLoggingRequestsQueue.Enqueue(preLoggingRequest);
            }
        }
    }

    /// <inheritdoc />
    public virtual IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter) => throw new NotSupportedException();

    /// <inheritdoc />
    public void Dispose()
    {
        // The subclass cleanup runs first, before the controllers it may still use are disposed.
        OnDispose();
        _dataProviderEntityControllers.Dispose();
        _alarmsStatesController.Dispose();
    }

    /// <inheritdoc />
    public void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
        if (_dataProviderEntityControllers == null)
        {
            throw new InvalidOperationException($"{nameof(_dataProviderEntityControllers)} is not yet initialized.");
        }

        // Consumers registered here receive everything later pushed through ProvideData and
        // GenerateQueueEvent.
        _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
    }

    /// <inheritdoc />
    public void UnregisterDataConsumer(IDataConsumer dataConsumer) => _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);

    /// <inheritdoc />
    public void RegisterDataProvider(IDataProvider dataProvider)
    {
        if (_dataConsumerEntityControllers == null)
        {
            throw new InvalidOperationException($"{nameof(_dataConsumerEntityControllers)} is not yet initialized.");
        }

        // Registered providers feed the consumer controllers, including those returned by
        // GetSourceDataControllers.
        _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
    }

    /// <inheritdoc />
    public void UnregisterDataProvider(IDataProvider dataProvider) => _dataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);

    /// <summary>
    ///     Gets the data entities provided by the device.
    /// </summary>
    protected virtual IEnumerable<IDataEntity> GetProvidedDataEntities() =>
        Device.GetEntities<IDataEntity>().Values.Where(e => e.IsEntityActive).ToList();


    /// <summary>
    ///     Handles the device connection: provide connection event and change the connection state to <see cref="StatesDefinitionProvider.DeviceConnection.Connected" />.
    /// </summary>
    protected void HandleDeviceConnection()
    {
        // The flag is set before notification, so ConnectionStateChanged handlers see IsConnected
        // already updated. The same holds for disconnection.
        _isConnected = true;
        NotifyDeviceConnectionStatusChanged(_eventEntityDeviceConnected, StatesDefinitionProvider.DeviceConnection.Connected,
            ConnectedObjectConnectionState.Connected);
    }

    /// <summary>
    ///     Handles the device disconnection: provide disconnection event and change the connection state to <see cref="StatesDefinitionProvider.DeviceConnection.NotConnected" />.
    /// </summary>
    protected virtual void HandleDeviceDisconnection()
    {
        _isConnected = false;
        NotifyDeviceConnectionStatusChanged(_eventEntityDeviceDisconnected, StatesDefinitionProvider.DeviceConnection.NotConnected,
            ConnectedObjectConnectionState.Disconnected);
    }

    /// <summary>
    ///     Provides the consumed data to other consumers.
    /// </summary>
    protected void ProvideData(IConsumedData consumedData)
    {
        // Pre-buffered data, such as the worker's prelogging output, bypasses alarm handling and
        // is only forwarded.
        if (!consumedData.DataCreationFlag.HasFlag(DataCreationFlag.PreBufferedData))
        {
            var staticDataItems = consumedData.Data.OfType<ILantariaStaticDataItem>().ToArray();
            if (staticDataItems.Any())
            {
                // Severities are evaluated on the static data items before alarm events and states
                // are built from the same items. Those events and states are appended to the same
                // ConsumedData.
                _alarmsSeveritiesEvaluator.EvaluateItemsSeverities(staticDataItems);
                var events = _alarmsEventsController.CreateEvents(staticDataItems);
                var states = _alarmsStatesController.CreateStates(staticDataItems);
                consumedData.AddItems(events);
                consumedData.AddItems(states);
            }
        }

        _dataProviderEntityControllers.ProvideData(consumedData);
    }

    /// <summary>
    ///     Try to get data for inserted requests to prelogging queue if driver performs some prelogging functionalities.
    /// </summary>
    protected virtual bool TryGetData(DateTime to, TimeSpan preLoggingDuration, TimeSpan dataRate, IEnumerable<IDataEntity> dataEntities,
        out IEnumerable<ILantariaDataItem>? dataItems)
    {
        // By default there is no prelogging support, so the worker dequeues requests but provides
        // nothing.
        dataItems = default;
        return false;
    }

    /// <summary>
    /// Data diagnostic events and inactive event entities are not part of ProvidedEntities.
    /// </summary>
    private IEnumerable<ILantariaEventEntity> GetProvidedEventEntities() =>
        Device.GetEventEntities().Where(e => e.Type != LantariaEventType.DataDiagnostic && e.IsEntityActive);

    private IEnumerable<ILantariaStateEntity> GetProvidedStateEntities() => Device.GetStateEntities().Where(e => e.IsEntityActive);

    private IEnumerable<ILantariaStatusEntity> GetProvidedStatusEntities() => Device.GetStatusEntities().Where(e => e.IsEntityActive);

    /// <summary>
    /// Each source entity gets a consumer controller at standard rate. ToArray builds them all at
    /// once, not lazily on enumeration.
    /// </summary>
    private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity entity) =>
        entity.SourceEntities.Select(e => _dataConsumerEntityControllers.GetController(this, e.Identifier, DataCreationFlag.StandardRateData)).ToArray();


    /// <summary>
    ///     Sends a notification that the device connection status has been changed.
    ///     Notifies the connection status by several ways:
    ///     <list type="bullet">
    ///         <item>
    ///             <term>Raising <see cref="ConnectionStateChanged" /> event</term>
    ///         </item>
    ///         <item>
    ///             <term>Sending default corresponding event for dependent items</term>
    ///         </item>
    ///         <item>
    ///             <term>Sending default state for dependent items</term>
    ///         </item>
    ///     </list>
    /// </summary>
    /// <param name="eventEntity">Device connection status related event entity</param>
    /// <param name="stateValue">Device connection status related state</param>
    /// <param name="state">Device connection status</param>
    /// <exception cref="ArgumentException">The event entity does not seem to be the correct device <see cref="EventDefinitionsProvider.DeviceConnection" /> connection or <see cref="EventDefinitionsProvider.DeviceDisconnection" /> disconnection event.</exception>
    private void NotifyDeviceConnectionStatusChanged(ILantariaSystemGeneratedEventEntity? eventEntity, ILantariaStateValue stateValue, ConnectedObjectConnectionState state)
    {
        // A missing event or state entity only logs. ConnectionStateChanged is still raised at the
        // end.
        if (eventEntity == null || _stateEntityDeviceConnection == null)
        {
            _logger.Debug("There is no system generated event/state entity for the device connection status: no event/state will be provided.");
        }
        else
        {
            // These checks guard the event definition and the state value, which must be either
            // Connected or NotConnected, before any item is built.
            if (!eventEntity.DefinitionId.Equals(EventDefinitionsProvider.DeviceConnection.Id) &&
                !eventEntity.DefinitionId.Equals(EventDefinitionsProvider.DeviceDisconnection.Id))
            {
                throw new ArgumentException("The event entity does not seem to be the correct device connection or disconnection event.", nameof(eventEntity));
            }

            if (stateValue == null)
            {
                throw new ArgumentNullException(nameof(stateValue));
            }

            if (!stateValue.Equals(StatesDefinitionProvider.DeviceConnection.Connected) && !stateValue.Equals(StatesDefinitionProvider.DeviceConnection.NotConnected))
            {
                throw new ArgumentException("The state value does not seem to be the correct device connection state.", nameof(stateValue));
            }

            // One timestamp is shared by the event item, the state items and the ConsumedData. The
            // event item carries Device.Name.
            var now = LantariaEnvironment.Instance.Now;
            var eventItemNotification = new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition),
                new LantariaSystemGeneratedEventItem(eventEntity, now, Device.Name));
            var states = _statesItemsCreator.CreateStates(_stateEntityDeviceConnection.Identifier, stateValue, now);
            ConsumedData consumedData = new(now, Identifier, DataCreationFlag.StandardRateData);
            consumedData.AddItem(eventItemNotification);
            consumedData.AddItems(states);
            // Goes through ProvideData, so the items also pass the pre-buffered flag check there.
            ProvideData(consumedData);
        }

        // Raised in both branches, after any data has been provided.
        ConnectionStateChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(state));
    }

    #region Queue handling

    /// <summary>
    /// Runs on the MonitoredThread started in Start until _isRunning turns false, the queue field
    /// becomes null, or Dequeue is cancelled or disposed.
    /// </summary>
    private void PreLoggingRequestsHandlerWorker()
    {
        while (_isRunning)
        {
            PreLoggingRequest request;
            try
            {
                // A local copy is taken because Stop can set the field to null at any time.
                var queue = _preLoggingRequestsQueue;
                if (queue == null)
                {
                    break;
                }

                // The token source is created before the thread starts, which is why the
                // null-forgiving access is used.
                request = queue.Dequeue(_preLoggingRequestsCancellationTokenSource!.Token);
                lock (_requestsToExecute)
                {
                    // A null entry marks the request as taken, which allows
                    // HandlePreLoggingRequest to accept the same Id again.
                    _requestsToExecute[request.Id] = default;
                }
            }
            catch (Exception e) when (e is ObjectDisposedException or OperationCanceledException)
            {
                _logger.Debug(e, "Prelogging requests handler thread has been stopped.");
                break;
            }

            // TryGetData runs outside the lock, so new requests can be queued while past data is
            // fetched.
            if (TryGetData(request.To, request.PreLoggingDuration, request.DataRate, request.DataEntities, out var data))
            {
                // Items are grouped by timestamp in ascending order. For example, three items at
                // t1 and two at t2 > t1 give two ConsumedData, t1 first.
                var dataByTime = data!.GroupBy(i => i.TimeStamp).OrderBy(i => i.Key);
                foreach (var group in dataByTime)
                {
                    // Each group is flagged PreBufferedData, so ProvideData forwards it without
                    // alarm evaluation.
                    ConsumedData consumedData = new(group.Key, Identifier, DataCreationFlag.PreBufferedData);
                    consumedData.AddItems(group);
                    ProvideData(consumedData);
                }
            }
        }
    }

    #endregion
}
