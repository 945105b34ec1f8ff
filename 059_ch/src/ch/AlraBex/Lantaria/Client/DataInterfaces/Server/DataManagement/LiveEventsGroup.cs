namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.DataManagement;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Events;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;
using ch.AlraBex.Lantaria.Threading;
using Client.DataInterfaces.Server.Configuration;
using Grpc.Core;

/// <summary>
/// One live event subscription on the server, identified by GroupId. The server-side group is
/// created on construction and on every reconnection, and removed on disposal or when the provider
/// goes inactive. Identifiers, constraints and the started flag are kept locally so they can be
/// replayed after the group is re-created.
/// </summary>
internal class LiveEventsGroup : IDisposable
{
    private readonly EventsProvider _eventsProvider;
    private readonly IEventsService _eventsService;
    private readonly ConfigurationProvider _configurationProvider;

    /// <summary>
    /// The callback that will be called when the group has event reported from the server
    /// </summary>
    private readonly Action<Guid, IEnumerable<EventItemNotification>>
        _eventsReceived;

    /// <summary>
    /// The group Id.
    /// </summary>
    public Guid GroupId { get; }

    private readonly object _syncLock = new();
    private bool _groupCreated;

    /// <summary>
    /// The event registration status
    /// </summary>
    private bool _started;

    /// <summary>
    /// Gets a value indicating whether the group is started.
    /// </summary>
    public bool Started => _eventsRetrievalTask is { IsCompleted: false };

    /// <summary>
    /// The live data tokensource
    /// </summary>
    private CancellationTokenSource _eventsRetrievalCancellationTokenSource;

    /// <summary>
    /// Live data task
    /// </summary>
    private Task _eventsRetrievalTask;

    /// <summary>
    /// Gets the data stream containing live data pushed based on the selected channel.. This is used when the data comes from the Communication level.
    /// </summary>
    public IAsyncEnumerable<LiveEventsReply> DataStream { get; private set; }

    /// <summary>
    /// Gets the identifiers.
    /// </summary>
    /// <value>The identifiers.</value>
    public HashSet<ILantariaEventEntityIdentifier> LiveIdentifiers { get; } =
        new();

    /// <summary>
    /// Gets the live constraints.
    /// </summary>
    /// <value>The live constraints.</value>
    public List<IEventFilterConstraint> LiveConstraints { get; } = new();
    
    /// <summary>
    /// The logger.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveEventsGroup));

    public LiveEventsGroup(EventsProvider eventsProvider,
        IEventsService eventsService,
        ConfigurationProvider configurationProvider, Guid groupId,
        Action<Guid, IEnumerable<EventItemNotification>> eventsReceived)
    {
        _eventsProvider = eventsProvider ?? throw new ArgumentNullException(nameof(eventsProvider));
        _eventsService = eventsService ?? throw new ArgumentNullException(nameof(eventsService));
        _configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
        _eventsReceived = eventsReceived ?? throw new ArgumentNullException(nameof(eventsReceived));
        GroupId = groupId;

        // Subscribing before CreateGroup means a connection change raised during construction
        // still reaches this instance.
        _eventsProvider.ConnectionStatusChanged += OnEventsProviderConnectionStatusChanged;

        CreateGroup();
    }

    private void OnEventsProviderConnectionStatusChanged(object sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        // Inactive tears down the server group and the receive task, but keeps _started and the
        // local identifiers so a later Connected can rebuild the same state.
        if (args.Data == ConnectedObjectConnectionState.Recovering)
        {
            DisposeGroup();
            return;
        }

        // Any state other than Inactive or Connected is ignored, so the group is left as it was.
        if (args.Data != ConnectedObjectConnectionState.Connected) return;
        // CreateGroup returns early if the group already exists, so repeated Connected
        // notifications do not open a second stream.
        CreateGroup();

        // The group is restarted only if Start was called before, and this replays the plain start
        // without any depth in the past.
        if (!_started) return;

        //Starts the live data reception in the server
        try
        {
            _eventsService.StartLiveGroup(new StartLiveGroupRequest(GroupId));
        }
        catch (Exception e)
        {
            // Reconnection runs from an event handler, so a failed restart is logged rather than
            // thrown back to the provider.
            _logger.Error(e,
                "Exception occured while starting the Live Events group on the events service. This might be caused by a connection problem between the client and the host",
                Array.Empty<object>());
        }
    }

    /// <summary>
    /// Starts this group.
    /// </summary>
    public void Start()
    {
        lock (_syncLock)
        {
            // Start and Stop are guarded by _started, so repeated calls send nothing to the
            // server. If the group does not exist yet, only the flag is set and the reconnect
            // handler issues the start later.
            if (!_started)
            {
                //Starts the live data reception in the server
                if (_groupCreated)
                    _eventsService.StartLiveGroup(new StartLiveGroupRequest(GroupId));
                _started = true;
            }
        }
    }

    /// <summary>
    /// Starts this group with depth in past.
    /// </summary>
    /// <param name="depthInPast">The depth in past.</param>
    public void Start(TimeSpan depthInPast)
    {
        lock (_syncLock)
        {
            if (!_started)
            {
                //Starts the live data reception in the server
                if (_groupCreated)
                    _eventsService.StartLiveGroupWithDepthInPast(new StartLiveGroupWithDepthInPastRequest(GroupId,
                        depthInPast));
                _started = true;
            }
        }
    }

    /// <summary>
    /// Stops this group.
    /// </summary>
    public void Stop()
    {
        lock (_syncLock)
        {
            if (_started)
            {
                // The flag is cleared before the server call, so the group counts as stopped
                // locally even if TryStopLiveGroup throws.
                _started = false;

                if (_groupCreated)
                    _eventsService.TryStopLiveGroup(new TryStopLiveGroupRequest(GroupId));
            }
        }
    }

    /// <summary>
    /// Adds live identifiers.
    /// </summary>
    /// <param name="identifiers">The identifiers.</param>
    public void AddLiveIdentifiers(
        IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        // identifiers is enumerated twice, once by Count and once by the loop, so a lazy sequence
        // is evaluated twice.
        var lstIdentifiers =
            new List<ILantariaEventEntityIdentifier>(identifiers.Count());

        foreach (var identifier in identifiers)
        {
            var entityIdentifier = _configurationProvider.GetSourceEventEntityIdentifier(identifier);

            // Identifiers that the configuration cannot resolve are dropped here. Only resolved
            // source identifiers are stored and sent to the server.
            if (entityIdentifier == null)
            {
                _logger.Warning(
                    $"AddLiveIdentifiers: the given identifier '{identifier}' doesn't match any device and will be ignored",
                    Array.Empty<object>());
                continue;
            }

            lstIdentifiers.Add(entityIdentifier);
        }

        // LiveIdentifiers is a set, so duplicates are stored once, but the server request still
        // carries the full list, including duplicates.
        lstIdentifiers.ForEach(i => LiveIdentifiers.Add(i));

        if (_groupCreated)
            _eventsService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, lstIdentifiers));
    }

    /// <summary>
    /// Removes live identifiers.
    /// </summary>
    /// <param name="identifiers">The identifiers.</param>
    public void RemoveLiveIdentifiers(
        IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        // Removal applies the same source-identifier resolution as AddLiveIdentifiers, keeping the
        // caller's identifier when it cannot be resolved.
        var lstIdentifiers = identifiers
            .Select(i => _configurationProvider.GetSourceEventEntityIdentifier(i) ?? i).ToList();
        lstIdentifiers.ForEach(i => LiveIdentifiers.Remove(i));

        if (_groupCreated)
            _eventsService.RemoveLiveIdentifiers(new RemoveLiveIdentifiersRequest(GroupId, lstIdentifiers));
    }

    /// <summary>
    /// Clears the identifiers.
    /// </summary>
    public void ClearLiveIdentifiers()
    {
        LiveIdentifiers.Clear();

        if (_groupCreated)
            _eventsService.ClearLiveIdentifiers(new ClearLiveIdentifiersRequest(GroupId));
    }

    /// <summary>
    /// Adds live constraints.
    /// </summary>
    /// <param name="constraints">The constraints.</param>
    public void AddLiveConstraints(IEnumerable<IEventFilterConstraint> constraints)
    {
        // Only BaseFilterConstraint instances are sent to the server, while every constraint is
        // kept locally.
        LiveConstraints.AddRange(constraints);

        if (_groupCreated)
            _eventsService.AddLiveConstraints(
                new AddLiveConstraintsRequest(GroupId, constraints.OfType<BaseFilterConstraint>()));
    }

    /// <summary>
    /// Removes live constraints.
    /// </summary>
    /// <param name="constraints">The constraints.</param>
    public void RemoveLiveConstraints(
        IEnumerable<IEventFilterConstraint> constraints)
    {
        constraints.ForEach(c => LiveConstraints.Remove(c));

        if (_groupCreated)
            _eventsService.RemoveLiveConstraints(
                new RemoveLiveConstraintsRequest(GroupId, constraints.OfType<BaseFilterConstraint>()));
    }

    /// <summary>
    /// Clears the constraints.
    /// </summary>
    public void ClearLiveConstraints()
    {
        LiveConstraints.Clear();

        if (_groupCreated)
            _eventsService.ClearLiveConstraints(new ClearLiveConstraintsRequest(GroupId));
    }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    public void Dispose()
    {
        _eventsProvider.ConnectionStatusChanged -= OnEventsProviderConnectionStatusChanged;

        DisposeGroup();
    }

    /// <summary>
    /// Reads the stream until it ends or is cancelled. Each notification's Configuration is filled
    /// from the local configuration before the callback runs. Any end not caused by DisposeGroup
    /// disposes the group, so the next Connected event re-creates it.
    /// </summary>
    private Task GetEventsAsync(
        IAsyncEnumerable<LiveEventsReply> dataAsync, CancellationToken token)
    {
        return MonitoredTask.ExecuteTask(async () =>
        {
            try
            {
                await foreach (var reply in dataAsync.WithCancellation(token))
                {
                    // Notifications can be null. The callback is still invoked and may receive
                    // null.
                    reply.Notifications?.ForEach(i =>
                        i.Item.Configuration = _configurationProvider.GetEventEntity(i.Item.EntityIdentifier));
                    _eventsReceived.Invoke(reply.GroupId, reply.Notifications);
                }
            }
            catch (Exception e)
            {
                // Cancellation is the expected end when DisposeGroup cancels the token, so only
                // other failures are logged.
                if (e is not OperationCanceledException && e is not RpcException { StatusCode: StatusCode.Cancelled })
                    _logger.Error(e);
            }

            _ = Task.Run(() =>
            {
                lock (_syncLock)
                {
                    if (!token.IsCancellationRequested)
                        DisposeGroup();
                }
            });
        }, nameof(DisposeGroup));
    }

    /// <summary>
    /// Opens the server stream under the lock and starts the receive task. Stored identifiers are
    /// then replayed, which is what restores the subscription after reconnecting.
    /// </summary>
    private void CreateGroup()
    {
        lock (_syncLock)
        {
            if (_groupCreated) return;

            // A new token source is needed for each creation because DisposeGroup cancels the
            // previous one and drops it.
            _eventsRetrievalCancellationTokenSource = new CancellationTokenSource();

            var callOptions = new CallOptions(cancellationToken: _eventsRetrievalCancellationTokenSource.Token);
            var context = new ProtoBuf.Grpc.CallContext(callOptions);
            DataStream = _eventsService.AddLiveGroup(new AddLiveGroupRequest(GroupId), context);

            _eventsRetrievalTask =
                GetEventsAsync(DataStream, _eventsRetrievalCancellationTokenSource.Token);

            // Identifiers and constraints are replayed here on
            // re-creation.
            if (LiveIdentifiers.Any())
                _eventsService.AddLiveIdentifiers(
                    new AddLiveIdentifiersRequest(GroupId, LiveIdentifiers));

            if (LiveConstraints.Any())
                _eventsService.AddLiveConstraints(
                    new AddLiveConstraintsRequest(GroupId, LiveConstraints.OfType<BaseFilterConstraint>()));

            // The flag is set last, so if AddLiveGroup throws, the next call tries the creation
            // again.
            _groupCreated = true;
        }
    }

    /// <summary>
    /// Stops the reception
    /// </summary>
    private void DisposeGroup()
    {
        lock (_syncLock)
        {
            if (!_groupCreated) return;

            // The flag is cleared first so that re-entrant or concurrent calls return immediately
            // and the group is torn down only once.
            _groupCreated = false;

            try
            {
                _eventsService.RemoveLiveGroup(new RemoveLiveGroupRequest(GroupId));
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to remove living group {{{GroupId}}}", Array.Empty<object>());
            }

            try
            {
                //Stops the reception of events
                _eventsRetrievalCancellationTokenSource?.Cancel();
                _eventsRetrievalCancellationTokenSource = null;

                //We keep a local instance in case some operation is taking a long time
                var eventsRetrievalTask = _eventsRetrievalTask;
                _eventsRetrievalTask = null;

                // The wait is bounded at 10 seconds. The receive task hands its own DisposeGroup
                // call to another task, so it never blocks on the lock held while waiting for it.
                if (eventsRetrievalTask?.Wait(TimeSpan.FromSeconds(10)) == false)
                {
                    _logger.Error("Failed to stop Live Events group");
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to remove living group {{{GroupId}}}", Array.Empty<object>());
            }
        }
    }
}
