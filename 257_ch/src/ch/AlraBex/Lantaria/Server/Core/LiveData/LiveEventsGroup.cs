/*
 * Buffers data pushed by a data manager and forwards the matching event notifications, in batches,
 * to a send callback on a background notifier thread. The group registers itself as a consumer
 * when it is built. ConsumeData enqueues into a bounded queue only while the group is active.
 * Start creates that queue and the thread that drains it. Additions must pass the constraint set,
 * updates and deletions always pass, and every event must fall inside the depth-in-past window
 * measured from the start time. A failed send raises ClientCommunicationError, and Stop drains,
 * cancels, disposes and joins in that order.
 */
using System.Diagnostics;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData;

public class LiveEventsGroup : ILiveEventsGroup, IDataConsumer
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveEventsGroup));

    /// <summary>
    /// Zero depth lets through only events stamped at or after the start time. Stop restores this
    /// value, so a plain Start after an earlier Start(depth) does not reuse the old depth.
    /// </summary>
    private readonly TimeSpan _defaultDepthInPast = TimeSpan.Zero;
    /// <summary>
    /// Receives each non-empty batch; a false return is reported through ClientCommunicationError.
    /// </summary>
    private readonly Func<ILiveEventsGroup, IEnumerable<EventItemNotification>, bool> _trySendEventNotificationsCallback;
    /// <summary>
    /// Guards _active, the queue and the notifier thread across Start, Stop and ConsumeData. The
    /// constraint and identifier sets are locked on themselves instead.
    /// </summary>
    private readonly object _sync = new();
    private bool _active;
    private MonitoredThread _notifierThread;
    /// <summary>
    /// A new source is created on each Start; cancelling it ends both the batch loop and any
    /// dequeue that is waiting.
    /// </summary>
    private CancellationTokenSource _notifierThreadCancellationTokenSource;
    private readonly IDataManager _dataManager;
    private readonly LiveEventsConstraintCollection _constraints;
    private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
    private readonly LiveEventsEntitiesIdentifierCollection _entityIdentifiers;
    /// <summary>
    /// Recreated on each Start and null while stopped; the queue raises ElementTrashed when it
    /// discards an element.
    /// </summary>
    private LimitedSizeBlockingQueue<IConsumedData> _queue;
    private TimeSpan _depthInPast;
    private DateTime _startTime;
    /// <summary>
    /// Lets CheckDataManagerState register the data manager as a provider lazily, only once, and
    /// clears again when that registration is undone.
    /// </summary>
    private bool _isDataManagerRegisteredAsDataProvider;

    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
    public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

    public event EventHandler<LiveEventsGroup, EventArgs> ClientCommunicationError;

    public DataHandlerIdentifier Identifier { get; } = new(Guid.NewGuid());

    public Guid GroupId { get; }

    public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

    public string Name { get; set; }

    public bool Active
    {
        get
        {
            lock (_sync)
            {
                return _active;
            }
        }
    }

    /// <summary>
    /// Builds the collections and wires up the event forwarding first. Initialize runs last so that
    /// every field exists before the group is handed to the data manager as a consumer.
    /// </summary>
    public LiveEventsGroup(
        Guid groupId,
        IDataManager dataManager,
        Func<ILiveEventsGroup, IEnumerable<EventItemNotification>, bool> trySendEventNotificationsCallback)
    {
        GroupId = groupId;
        _active = false;
        _dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
        _trySendEventNotificationsCallback = trySendEventNotificationsCallback;

        _constraints = new LiveEventsConstraintCollection();
        _entityIdentifiers = new LiveEventsEntitiesIdentifierCollection(this);

        Name = nameof(LiveEventsGroup);
        _depthInPast = _defaultDepthInPast;
        _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
        // Re-raises the collection's controller events with its sender and arguments, so
        // subscribers only need to watch the group.
        _dataConsumerEntityControllers.ControllerCreated += (s, a) => ControllerCreated?.Invoke(s, a);
        _dataConsumerEntityControllers.ControllerRemoved += (s, a) => ControllerRemoved?.Invoke(s, a);

        Initialize();
    }

    public void Initialize()
    {
        _dataManager.RegisterDataConsumer(this);
    }

    public void Uninitialize()
    {
        _dataManager.UnregisterDataConsumer(this);
    }

    public void AddConstraints(IEnumerable<IEventFilterConstraint> constraints)
    {
        // Uses the same lock NotifyEvents takes while matching additions, so a change applies
        // between events and never during a match.
        lock (_constraints)
        {
            _constraints.AddRange(constraints);
        }
    }

    public bool ContainsConstraint(IEventFilterConstraint constraint)
    {
        lock (_constraints)
        {
            return _constraints.Contains(constraint);
        }
    }

    /// <summary>
    /// Returns true if at least one constraint was removed: removing [a, b] when only b is present
    /// gives true, and an empty input gives false.
    /// </summary>
    public bool RemoveConstraints(IEnumerable<IEventFilterConstraint> constraints)
    {
        var result = false;
        lock (_constraints)
        {
            foreach (var constraint in constraints)
            {
                if (_constraints.Remove(constraint))
                {
                    result = true;
                }
            }
        }

        return result;
    }

    public void ClearConstraints()
    {
        lock (_constraints)
        {
            _constraints.Clear();
        }
    }

    public IEventFilterConstraint[] GetConstraints()
    {
        lock (_constraints)
        {
            // Returns a copy, so callers can enumerate it without holding the lock while the
            // notifier thread keeps matching.
            return [.. _constraints];
        }
    }

    public void AddIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        lock (_entityIdentifiers)
        {
            _entityIdentifiers.AddRange(identifiers);
        }
    }

    public bool ContainsIdentifier(ILantariaEventEntityIdentifier identifier)
    {
        lock (_entityIdentifiers)
        {
            return _entityIdentifiers.Contains(identifier);
        }
    }

    public bool RemoveIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        var result = false;
        lock (_entityIdentifiers)
        {
            // A compound |= does not short-circuit, so every identifier is still removed after an
            // earlier one succeeded.
            identifiers.ForEach(i => result |= _entityIdentifiers.Remove(i));
        }

        return result;
    }

    public void ClearIdentifiers()
    {
        lock (_entityIdentifiers)
        {
            _entityIdentifiers.Clear();
        }
    }

    public IEnumerable<ILantariaEventEntityIdentifier> GetIdentifiers()
    {
        lock (_entityIdentifiers)
        {
            // Copies the set under the lock, so the result does not change when identifiers are
            // added or removed later.
            return [.. _entityIdentifiers];
        }
    }

    /// <summary>
    /// The nested Start takes the same monitor again, which is allowed. If the group is already
    /// active, only the depth changes, and the running notifier applies it to later events with the
    /// original start time.
    /// </summary>
    public void Start(TimeSpan depthInPast)
    {
        lock (_sync)
        {
            _depthInPast = depthInPast;
            Start();
        }
    }

    public void Start()
    {
        lock (_sync)
        {
            if (!_active)
            {
                // Anchors the time window: started at T with a five-minute depth, events stamped T
                // minus five minutes or later pass.
                _startTime = LantariaEnvironment.Instance.Now;
                // Waits for a notifier thread that stopped itself, since that thread kept its
                // reference instead of joining.
                _notifierThread?.Thread.Join();

                _active = true;
                _notifierThreadCancellationTokenSource = new CancellationTokenSource();

                // When more than 256 items are waiting, the queue trashes elements and
                // OnQueueElementTrashed logs it.
                _queue = new LimitedSizeBlockingQueue<IConsumedData>(256, nameof(LiveEventsGroup));
                _queue.ElementTrashed += OnQueueElementTrashed;

                _notifierThread = new MonitoredThread(NotifyEvents, nameof(NotifyEvents), true);
                _notifierThread.Thread.Start();
            }
        }
    }

    public void Stop()
    {
        lock (_sync)
        {
            if (_active)
            {
                _active = false;
                // True when Stop is reached from the exception handlers inside NotifyEvents.
                var onNotifierThread = _notifierThread?.Thread == Thread.CurrentThread;
                _queue.ElementTrashed -= OnQueueElementTrashed;
                // Lets the notifier thread drain what is already queued before the queue is
                // disposed; the notifier thread cannot wait for its own drain.
                if (!onNotifierThread)
                {
                    _queue.WaitEmptyQueueAndIgnoreIncomingItems();
                }

                // Cancelling before disposing lets the notifier exit through its cancellation
                // checks. A dequeue on the disposed queue throws ObjectDisposedException, which
                // also ends the thread.
                _notifierThreadCancellationTokenSource.Cancel();
                _queue.Dispose();
                _queue = null;
                // The notifier thread does not join itself; its reference stays so the next
                // Start waits for it to end.
                if (!onNotifierThread)
                {
                    _notifierThread?.Thread.Join();
                    _notifierThread = null;
                }

                _depthInPast = _defaultDepthInPast;
            }
        }
    }

    public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
    {
        // Taking _sync here keeps an enqueue from racing with Stop disposing the queue. Data that
        // arrives while the group is inactive is dropped.
        lock (_sync)
        {
            if (_active)
            {
                _queue?.Enqueue(consumedData);
            }
        }
    }

    public void RegisterDataProvider(IDataProvider dataProvider)
    {
        _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        // Compares identifiers to spot the data manager itself acting as a provider.
        if (dataProvider.Identifier.Equals(_dataManager.Identifier))
        {
            _isDataManagerRegisteredAsDataProvider = true;
        }
    }

    public void UnregisterDataProvider(IDataProvider dataProvider)
    {
        // The flag is cleared before unregistering, so a later GetController registers the data
        // manager again.
        if (dataProvider.Identifier.Equals(_dataManager.Identifier))
        {
            _isDataManagerRegisteredAsDataProvider = false;
        }

        _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
    }

    public void Dispose()
    {
        // Unregisters from the data manager and disposes the controllers before Stop drains the
        // queue and ends the thread.
        _dataManager.UnregisterDataConsumer(this);
        _dataConsumerEntityControllers.Dispose();
        Stop();
    }

    internal IDataConsumerEventEntityController GetController(ILantariaEventEntityIdentifier entityIdentifier)
    {
        // Throws if the data manager is not running; otherwise makes sure it is registered as a
        // provider before the controller is looked up.
        CheckDataManagerState();
        return _dataConsumerEntityControllers.GetController(_dataManager, entityIdentifier);
    }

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
    /// Runs until cancellation. Each pass collects one batch and hands it to the callback. Failures
    /// are sorted by the catch clauses below: exit quietly, stop the group, or log and end the
    /// thread.
    /// </summary>
    private void NotifyEvents()
    {
        try
        {
            while (!_notifierThreadCancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    const int maxEventsPerPeriod = 200;
                    const int period = 1000;
                    var currentEvents = new List<EventItemNotification>();
                    var stopWatch = new Stopwatch();
                    stopWatch.Start();
                    // A batch closes at 200 events, at 1000 ms, or on cancellation. The count is
                    // checked only between dequeues, so a consumed item can overshoot the limit:
                    // with 150 events collected, an item holding 100 gives a batch of 250.
                    while (currentEvents.Count < maxEventsPerPeriod && stopWatch.ElapsedMilliseconds < period && !_notifierThreadCancellationTokenSource.IsCancellationRequested)
                    {
                        // Each dequeue waits only for what is left of the period: 700 ms in, it
                        // waits up to 300 ms. A negative remainder is clamped to 0 on the next
                        // line.
                        var dequeueTime = period - (int)stopWatch.ElapsedMilliseconds;
                        bool dequeued;
                        IConsumedData consumedData;
                        try
                        {
                            dequeued = _queue.TryDequeue(dequeueTime > 0 ? dequeueTime : 0, out consumedData, _notifierThreadCancellationTokenSource.Token);
                        }
                        catch (ObjectDisposedException)
                        {
                            // The queue was disposed by Stop, so the thread ends.
                            return;
                        }

                        if (dequeued)
                        {
                            foreach (var lantariaEventItemNotification in consumedData.Events)
                            {
                                var validEvent = false;

                                // The MaxValue check comes first because subtracting
                                // TimeSpan.MaxValue from a DateTime would fall out of range.
                                if (_depthInPast.Equals(TimeSpan.MaxValue) || lantariaEventItemNotification.Item.TimeStamp >= _startTime - _depthInPast)
                                {
                                    var notName = lantariaEventItemNotification.NotificationInformation.NotificationType;
                                    switch (notName)
                                    {
                                        case ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType.Addition:
                                            lock (_constraints)
                                            {
                                                validEvent = _constraints.MatchConstaints(lantariaEventItemNotification.Item);
                                            }

                                            break;
                                        case ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType.Update:
                                        case ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaItemNotificationType.Deletion:
                                            validEvent = true;
                                            break;
                                        default:
                                            // An unknown notification type reaches the generic
                                            // catch, which logs the error, stops the group and
                                            // rethrows, so the thread ends.
                                            throw new NotSupportedException();
                                    }
                                }

                                if (validEvent)
                                {
                                    currentEvents.Add(lantariaEventItemNotification);
                                }
                            }
                        }
                    }

                    // No callback is made for an empty batch, such as a period with no matching
                    // events.
                    if (currentEvents.Any())
                    {
                        if (!_trySendEventNotificationsCallback(this, currentEvents))
                        {
                            ClientCommunicationError?.Invoke(this, EventArgs.Empty);
                        }
                    }
                }
                catch (ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception) when (_notifierThreadCancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    _logger.Warning("Thread is {Thread}, thread cancellation token was not cancelled before stopping the thread. Force the thread to stop.");
                    Stop();
                }
                catch (Exception ex)
                {
                    _logger.Error("An unexpected exception occurred: " + ex.Message);
                    Stop();
                    throw;
                }
            }
        }
        catch (ObjectDisposedException ex)
        {
            _logger.Debug(ex, $"{nameof(LiveEventsGroup)} thread has been stopped by dispose");
        }
        catch (ThreadInterruptedException ex)
        {
            _logger.Debug(ex, $"{nameof(LiveEventsGroup)} thread has been stopped by a thread interruption");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "An unexpected exception occurred: " + ex.Message);
        }
    }

    /// <summary>
    /// Static, so one handler instance serves every queue; Start subscribes it and Stop
    /// unsubscribes it.
    /// </summary>
    private static void OnQueueElementTrashed(object sender, EventArgs<IConsumedData> e)
    {
        _logger.Warning($"An element has been trashed from the internal queue of {nameof(LiveEventsGroup)}. Thread is " + Thread.CurrentThread.Name + ". This may be due to an important amount of events. Some events might have been lost!");
    }
}
