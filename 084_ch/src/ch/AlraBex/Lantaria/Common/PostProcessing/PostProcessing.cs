/*
 * The abstract class sits between upstream data providers and downstream consumers. ConsumeData
 * queues incoming data, a dedicated thread dequeues it and hands it to the subclass's ProcessData,
 * and the subclass sends results out through ProvideData. ProvideData adds alarm events and states
 * before forwarding the data to registered consumers. The constructors build the provided-entity
 * dictionary, the alarm controllers and two controller collections. Start creates the queue and
 * thread, Stop drains the queue and joins the thread, and Dispose releases the controllers, after
 * which Start and RegisterDataConsumer can no longer work because the provider controllers are
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.DataProviders.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Common.PostProcessing;

/// <summary>
/// Processings which are only based on data received in real-time.
/// </summary>
public abstract class PostProcessing : IPostProcessing
{
    /// <summary>
    /// Capacity of the bounded input queue, and also the divisor that turns the queue count into a
    /// percentage, e.g. 64 queued items give 64 * 100 / 256 = 25.
    /// </summary>
    private const Int32 QUEUE_SIZE = 256;
    /// <summary>
    /// Read by ConsumeData and by the worker loop; it is set before the thread starts and cleared
    /// in Stop so the loop ends after its current iteration.
    /// </summary>
    private Boolean _isConsumerThreadRunning;
    private MonitoredThread? _dataSourcesDataQueuerThread;
    private LimitedSizeBlockingQueue<IConsumedData>? _dataSourcesDataBlockingQueue;
    private CancellationTokenSource? _dataSourcesDataQueuerCancellationTokenSource;
    private readonly AlarmsStatesController? _alarmsStatesController;
    private readonly AlarmsEventsController? _alarmsEventsController;
    private readonly AlarmsSeveritiesEvaluator? _alarmsSeveritiesEvaluator;
    private DataProviderEntityControllers? _dataProviderEntityControllers;
    /// <summary>
    /// Null when the processing block has no such event or the entity is not system-generated; the
    /// second constructor never assigns either field, so queue events are then never raised.
    /// </summary>
    private readonly ILantariaSystemGeneratedEventEntity? _capacityReachedEventEntity;
    private readonly ILantariaSystemGeneratedEventEntity? _capacityFreeEntity;


    #region IDataProvider implementation

    /// <inheritdoc />
    public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; }

    /// <inheritdoc />
    public String ProviderName => Name;

    /// <inheritdoc />
    public abstract DataHandlerIdentifier Identifier { get; }

    /// <inheritdoc />
    public abstract TimeSpan MinimumUpdateRate { get; }

    /// <inheritdoc />
    public abstract String Name { get; }

    #endregion

    /// <summary>
    /// Gets the type of the consumed data.
    /// </summary>
    protected abstract DataCreationFlag ConsumedDataType { get; }

    #region IDataConsumerController implementation

    /// <inheritdoc />
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerCreated;

    /// <inheritdoc />
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>>? ControllerRemoved;

    /// <inheritdoc />
    public virtual event EventHandler? MinimumUpdateRateChanged;

    /// <inheritdoc />
    public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => DataConsumerEntityControllers.ConsumedEntityControllers;

    /// <inheritdoc />
    protected DataConsumerEntityControllers? DataConsumerEntityControllers { get; private set; }

    #endregion

    /// <summary>
    /// Gets the length of the post processor queue.
    /// </summary>
    protected virtual IPerformanceCounter? PostProcessorQueueLengthCounter => null;

    /// <summary>
    /// Gets the processing block this <see cref="PostProcessing"/> uses.
    /// </summary>
    public ServerProcessingBlock PostProcessingBlock { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PostProcessing"/> class.
    /// </summary>
    /// <param name="processingBlock">Processing block to start</param>
    /// <param name="alarmEvaluatorFactoryService">The alarm evaluator factory </param>
    /// <exception cref="ArgumentNullException"></exception>
    protected PostProcessing(ServerProcessingBlock processingBlock, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
    {
        PostProcessingBlock = processingBlock ?? throw new ArgumentNullException(nameof(processingBlock));
        // FirstOrDefault takes the first event entity with the matching definition; the as-cast
        // leaves the field null if that entity is not system-generated.
        _capacityReachedEventEntity = PostProcessingBlock.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.PostProcessingQueueCapacityReached)) as ILantariaSystemGeneratedEventEntity;
        _capacityFreeEntity = PostProcessingBlock.EventEntities.FirstOrDefault(ee => Equals(ee.Definition, EventDefinitionsProvider.PostProcessingQueueFreeThresholdReached)) as ILantariaSystemGeneratedEventEntity;

        var providableEntities = new List<ILantariaEntity>();
        // Only active non-system-generated events, active states and active data entities that are
        // not IDependantDataEntity are exposed to consumers.
        providableEntities.AddRange(PostProcessingBlock.GetEventEntities().Where(e => e.Type != LantariaEventType.SystemGenerated && e.IsEntityActive));
        providableEntities.AddRange(PostProcessingBlock.GetStateEntities().Where(e => e.IsEntityActive));
        providableEntities.AddRange(PostProcessingBlock.GetDataEntities().Where(e => e is not IDependantDataEntity && e.IsActive));

        // ToDictionary throws ArgumentException if two entities share an identifier, so duplicate
        // identifiers make construction fail.
        ProvidedEntities = providableEntities.ToDictionary(e => e.Identifier);

        // All three alarm objects are fed the same treated entities from one provider, so states,
        // events and severities cover the same set.
        var alarmableEntitiesProvider = new AlarmableEntitiesProvider(PostProcessingBlock);
        _alarmsStatesController = new AlarmsStatesController(alarmableEntitiesProvider.TreatedPoints, alarmableEntitiesProvider.TreatedEntities);
        _alarmsEventsController = new AlarmsEventsController(alarmableEntitiesProvider.TreatedEntities);
        _alarmsSeveritiesEvaluator = new AlarmsSeveritiesEvaluator(alarmableEntitiesProvider.TreatedEntities, alarmEvaluatorFactoryService);

        // Must come after ProvidedEntities is assigned, because the provider controllers are built
        // from it.
        InitializeEntityControllers();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PostProcessing"/> class.
    /// </summary>
    /// <param name="providedEntities">Provided entities</param>
    /// <param name="treatedAlarmPoints">Points with configured alarms</param>
    /// <param name="alarmEvaluatorFactoryService">The alarm evaluator factory </param>
    protected PostProcessing(
        IEnumerable<ILantariaEntity> providedEntities,
        IEnumerable<IPoint> treatedAlarmPoints,
        IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
    {
        // Inactive entities are dropped before the dictionary is built; duplicates throw as in the
        // other constructor, and PostProcessingBlock stays null here.
        ProvidedEntities = providedEntities.Where(e => e.IsEntityActive).ToDictionary(e => e.Identifier);

        // Only the static data entities among the provided ones are offered as alarm candidates.
        var alarmableEntitiesProvider = new AlarmableEntitiesProvider(ProvidedEntities.Values.OfType<IStaticDataEntity>(), treatedAlarmPoints);
        _alarmsStatesController = new AlarmsStatesController(alarmableEntitiesProvider.TreatedPoints, alarmableEntitiesProvider.TreatedEntities);
        _alarmsEventsController = new AlarmsEventsController(alarmableEntitiesProvider.TreatedEntities);
        _alarmsSeveritiesEvaluator = new AlarmsSeveritiesEvaluator(alarmableEntitiesProvider.TreatedEntities, alarmEvaluatorFactoryService);

        InitializeEntityControllers();
    }

    #region IPostProcessing implementation

    /// <inheritdoc />
    public void Start()
    {
        // Controllers are initialized before their identifier map is passed to the alarm
        // controllers, and both happen before OnStart hands the provider to the subclass.
        _dataProviderEntityControllers!.InitializeControllers();
        _alarmsStatesController?.SetControllers(_dataProviderEntityControllers.EntityControllerByEntityIdentifier);
        _alarmsEventsController?.SetControllers(_dataProviderEntityControllers.EntityControllerByEntityIdentifier);

        OnStart(_dataProviderEntityControllers);

        // A new queue is created on each Start; its name is built from Name.
        _dataSourcesDataBlockingQueue = new LimitedSizeBlockingQueue<IConsumedData>(QUEUE_SIZE, $"CapacityReachedEvents.{Name}");
        RegisterQueueEvents(_dataSourcesDataBlockingQueue);

        _dataSourcesDataQueuerCancellationTokenSource = new CancellationTokenSource();
        // The thread is only started after the running flag is set, otherwise the worker's loop
        // would see false and return immediately.
        _dataSourcesDataQueuerThread = new MonitoredThread(DataConsumerThreadWorker, "Data Provider thread", false);
        _isConsumerThreadRunning = true;
        _dataSourcesDataQueuerThread.Thread.Start();
    }

    /// <inheritdoc />
    public void Stop()
    {
        // OnStop runs before the queue is drained and the worker is stopped.
        OnStop();

        if (_dataSourcesDataBlockingQueue != null)
        {
            UnregisterQueueEvents(_dataSourcesDataBlockingQueue);
            // Waits for the worker to take every queued item while new items are ignored;
            // cancelling afterwards wakes a worker blocked in Dequeue so it leaves its loop.
            _dataSourcesDataBlockingQueue.WaitEmptyQueueAndIgnoreIncomingItems();
            _dataSourcesDataQueuerCancellationTokenSource?.Cancel();
            _dataSourcesDataBlockingQueue.Dispose();
            // With the field null, later ConsumeData calls skip enqueueing.
            _dataSourcesDataBlockingQueue = null;
        }

        // Stop requires a prior Start, since the thread field is dereferenced with the
        // null-forgiving operator.
        _isConsumerThreadRunning = false;
        _dataSourcesDataQueuerThread!.Thread.Join();

        // The token source is disposed only after Join returns, so the worker no longer uses its
        // token.
        _dataSourcesDataQueuerCancellationTokenSource?.Dispose();
    }

    #endregion

    #region IDisposable Implementation

    /// <inheritdoc />
    public void Dispose()
    {
        // Subclass cleanup runs first, then consumer controllers, provider controllers and the
        // alarm states controller are released.
        OnDispose();

        DataConsumerEntityControllers?.Dispose();
        DataConsumerEntityControllers = null;

        _dataProviderEntityControllers!.Dispose();
        _dataProviderEntityControllers = null!;

        _alarmsStatesController?.Dispose();
    }

    #endregion

    #region IDataConsumerController implementation

    /// <inheritdoc />
    public void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
        // The provider controllers are null only after Dispose.
        if (_dataProviderEntityControllers == null)
        {
            throw new InvalidOperationException("Not ready to add data consumer.");
        }

        _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
    }

    /// <inheritdoc />
    public void UnregisterDataConsumer(IDataConsumer dataConsumer)
    {
        // After Dispose this is a silent no-op.
        _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
    }

    /// <summary>
    /// Registers the provider of the consumed datas.
    /// </summary>
    /// <param name="dataProvider">Data provider</param>
    /// <exception cref="InvalidOperationException">If not ready to register provider.</exception>
    public void RegisterDataProvider(IDataProvider dataProvider)
    {
        // The consumer controllers are null only after Dispose.
        if (DataConsumerEntityControllers == null)
        {
            throw new InvalidOperationException("Not ready to add data provider.");
        }

        DataConsumerEntityControllers.RegisterDataProvider(dataProvider);
    }

    /// <summary>
    /// Unregisters the provider of the consumed datas.
    /// </summary>
    /// <param name="dataProvider">Data provider</param>
    public void UnregisterDataProvider(IDataProvider dataProvider)
    {
        DataConsumerEntityControllers?.UnregisterDataProvider(dataProvider);
    }

    #endregion

    #region IDataConsumer implementation

    /// <summary>
    /// Called by data provider to give consumed data.
    /// </summary>
    /// <param name="dataProvider">Data provider</param>
    /// <param name="consumedData">Consumed data</param>
    public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
    {
        // Data arriving before Start or after Stop is discarded without error.
        if (_isConsumerThreadRunning && _dataSourcesDataBlockingQueue != null)
        {
            _dataSourcesDataBlockingQueue.Enqueue(consumedData);
            // The counter is refreshed after every enqueue and every dequeue.
            UpdatePostProcessorQueueLengthCounter();
        }
    }

    #endregion

    /// <summary>
    /// Provides the specified <paramref name="providedData"/>.
    /// </summary>
    /// <param name="providedData"></param>
    protected void ProvideData(IConsumedData providedData)
    {
        // Only static data items take part in alarm evaluation; the array avoids enumerating the
        // source several times.
        var dataItems = providedData.Data.OfType<ILantariaStaticDataItem>().ToArray();

        // Without static items the data goes to consumers unchanged.
        if (dataItems.Any())
        {
            // Severities are evaluated before events and states are created from the same items.
            _alarmsSeveritiesEvaluator?.EvaluateItemsSeverities(dataItems);

            var events = _alarmsEventsController!.CreateEvents(dataItems);
            var states = _alarmsStatesController!.CreateStates(dataItems);

            // Events and states are appended to the same IConsumedData instance, so consumers
            // receive data, events and states in one batch.
            providedData.AddItems(events);
            providedData.AddItems(states);
        }

        _dataProviderEntityControllers!.ProvideData(providedData);
    }

    /// <summary>
    /// Processes the data <paramref name="inputData"/>.
    /// </summary>
    /// <param name="inputData">Data providers sent</param>
    protected abstract void ProcessData(IConsumedData inputData);

    /// <summary>
    /// Called when the specific starts.
    /// </summary>
    /// <param name="dataProviderEntityControllersProvider">Provider of available data providers</param>
    protected abstract void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);

    /// <summary>
    /// Called when the specific stops.
    /// </summary>
    protected abstract void OnStop();

    /// <summary>
    /// Called when the postprocessor is disposed
    /// </summary>
    protected abstract void OnDispose();

    /// <summary>
    /// Builds the consumer side, which subscribes to upstream providers, and the provider side,
    /// which serves downstream consumers; the consumer side's controller events are re-raised so
    /// listeners can subscribe on this object.
    /// </summary>
    private void InitializeEntityControllers()
    {
        DataConsumerEntityControllers = new DataConsumerEntityControllers(this);
        DataConsumerEntityControllers.ControllerCreated += (o, a) => ControllerCreated?.Invoke(o, a);
        DataConsumerEntityControllers.ControllerRemoved += (o, a) => ControllerRemoved?.Invoke(o, a);

        // GetSourceDataControllers is passed as the callback that resolves each provided entity's
        // sources into consumer controllers.
        _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);
        // This instance is registered as a consumer of its own provider controllers.
        _dataProviderEntityControllers.RegisterDataConsumer(this);
    }

    /// <summary>
    /// Handlers are attached only for events the block defines, which keeps the null-forgiving
    /// accesses in the handlers valid.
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

    /// <summary>
    /// Uses the same conditions as RegisterQueueEvents, so each attached handler is removed exactly
    /// once.
    /// </summary>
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

    private void OnQueueFreeThresholdReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, String message)
    {
        GenerateQueueEvent(_capacityFreeEntity!, message);
    }

    private void OnQueueCapacityReached(LimitedSizeBlockingQueue<IConsumedData> loggingQueue, String message)
    {
        GenerateQueueEvent(_capacityReachedEventEntity!, message);
    }

    /// <summary>
    /// Emits the event only if a provider controller exists for the entity and its IsUsed flag is
    /// set. The notification carries the current time as both timestamps and goes straight to the
    /// provider controllers, bypassing the queue and the alarm evaluation in ProvideData.
    /// </summary>
    private void GenerateQueueEvent(ILantariaSystemGeneratedEventEntity eventEntity, String eventComment)
    {
        if (eventEntity != null &&
            _dataProviderEntityControllers!.EntityControllerByEntityIdentifier.TryGetValue(eventEntity.Identifier, out var controller) &&
            controller.IsUsed)
        {
            var now = LantariaEnvironment.Instance.Now;
            var item = new ConsumedData(now, Identifier, DataCreationFlag.StandardRateData);
            item.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), new LantariaSystemGeneratedEventItem(eventEntity, now, now, eventComment)));

            _dataProviderEntityControllers.ProvideData(item);
        }
    }

    /// <summary>
    /// For data entities each source is resolved through GetProvider, so sources may come from this
    /// instance or from another registered provider; for other entities every source is requested
    /// from this instance. For example, a data entity with one source provided here and one
    /// provided upstream yields two controllers from two providers.
    /// </summary>
    private IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity entity)
    {
        if (entity is IDataEntity)
        {
            var sourceDataEntitiesControllers = new List<IDataConsumerEntityController>();

            foreach (var sourceEntity in entity.SourceEntities)
            {
                sourceDataEntitiesControllers.Add(DataConsumerEntityControllers!.GetController(GetProvider(sourceEntity.Identifier), sourceEntity.Identifier, ConsumedDataType));
            }

            return sourceDataEntitiesControllers;
        }

        return entity.SourceEntities.Select(e => DataConsumerEntityControllers!.GetController(this, e.Identifier, ConsumedDataType)).ToArray();
    }

    /// <summary>
    /// Entities provided here resolve to this instance; otherwise SingleOrDefault throws
    /// InvalidOperationException when several other providers offer the identifier, and the ??
    /// throws when none do.
    /// </summary>
    private IDataProvider GetProvider(ILantariaEntityIdentifier entityIdentifier)
    {
        return ProvidedEntities.ContainsKey(entityIdentifier)
        ? this
        : DataConsumerEntityControllers!.RegisteredDataProviders.SingleOrDefault(p => p != this && p.ProvidedEntities.ContainsKey(entityIdentifier))
            ?? throw new InvalidOperationException($"No controller could be found for entity {entityIdentifier}");
    }

    private void UpdatePostProcessorQueueLengthCounter()
    {
        if (PostProcessorQueueLengthCounter != null)
        {
            // Integer percentage of queue fill, 0 when the queue is null; 256 items give 100,
            // while 1 item gives 0 through integer division.
            PostProcessorQueueLengthCounter.RawValue = (_dataSourcesDataBlockingQueue?.Count ?? 0) * 100 / QUEUE_SIZE;
        }
    }

    private void DataConsumerThreadWorker()
    {
        // The queue is kept in a local so the loop holds a reference after Stop sets the field to
        // null; Dequeue on the disposed queue then throws and ends the loop.
        var dataSourcesDataBlockingQueue = _dataSourcesDataBlockingQueue;
        while (_isConsumerThreadRunning)
        {
            IConsumedData? data;

            try
            {
                // Blocks until an item arrives or the token is cancelled.
                data = dataSourcesDataBlockingQueue!.Dequeue(_dataSourcesDataQueuerCancellationTokenSource!.Token);
                UpdatePostProcessorQueueLengthCounter();
            }
            catch (Exception ex) when (ex is ObjectDisposedException or OperationCanceledException) //The queue is empty and operation was cancelled
            {
                _logger.Debug(ex, "PostProcessing has been cancelled. Finishing thread.");
                break;
            }

            // Exceptions from ProcessData are logged and the loop continues, so one failing batch
            // does not end the thread.
            try
            {
                ProcessData(data);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while processing data.");
            }
        }
    }

    /// <summary>
    /// One static logger, named after the base class, is shared by every subclass instance.
    /// </summary>
    private readonly static Logger _logger = LoggerProvider.GetLogger(nameof(PostProcessing));
}
