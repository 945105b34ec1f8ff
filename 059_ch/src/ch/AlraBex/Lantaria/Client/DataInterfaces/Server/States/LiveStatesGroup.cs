using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ch.AlraBex.Lantaria.Threading;
using Grpc.Core;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States;

internal class LiveStatesGroup : IDisposable
{
    private readonly StatesProvider _statesProvider;
    private readonly IStatesService _statesService;
    private readonly ConfigurationProvider _configurationProvider;
    private readonly Action<Guid, IEnumerable<StateItemNotification>> _statesReceived;
    private readonly object _syncLock = new();
    private bool _groupCreated;
    private bool _started;
    private bool _notifyCurrentStates;
    private CancellationTokenSource _statesRetrievalCancellationTokenSource;
    private Task _statesRetrievalTask;
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveStatesGroup));

    public Guid GroupId { get; }

    public bool Started => _started;

    public IAsyncEnumerable<LiveStatesReply> DataStream { get; private set; }

    public HashSet<ILantariaStateEntityIdentifier> LiveIdentifiers { get; } = new();

    public LiveStatesGroup(StatesProvider statesProvider,
        IStatesService statesService,
        ConfigurationProvider configurationProvider, Guid groupId,
        Action<Guid, IEnumerable<StateItemNotification>> statesReceived)
    {
        _statesProvider = statesProvider ?? throw new ArgumentNullException(nameof(statesProvider));
        _statesService = statesService ?? throw new ArgumentNullException(nameof(statesService));
        _configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
        _statesReceived = statesReceived ?? throw new ArgumentNullException(nameof(statesReceived));
        GroupId = groupId;

        _statesProvider.ConnectionStatusChanged += OnStatesProviderConnectionStatusChanged;

        CreateGroup();
    }

    private void OnStatesProviderConnectionStatusChanged(object sender,
        EventArgs<ConnectedObjectConnectionState> args)
    {
        if (args.Data == ConnectedObjectConnectionState.Recovering)
        {
            DisposeGroup();
            return;
        }

        if (args.Data != ConnectedObjectConnectionState.Connected) return;
        CreateGroup();

        if (!_started) return;

        try
        {
            _statesService.StartLiveGroup(new StartLiveGroupRequest(GroupId, _notifyCurrentStates));
        }
        catch (Exception e)
        {
            _logger.Error(e,
                "Exception occured while starting the Live States group on the states service. This might be caused by a connection problem between the client and the host",
                Array.Empty<object>());
        }
    }

    public void Start(bool notifyCurrentStates)
    {
        lock (_syncLock)
        {
            if (!_started)
            {
                _notifyCurrentStates = notifyCurrentStates;
                if (_groupCreated)
                    _statesService.StartLiveGroup(new StartLiveGroupRequest(GroupId, notifyCurrentStates));
                _started = true;
            }
        }
    }

    public void Stop()
    {
        lock (_syncLock)
        {
            if (_started)
            {
                _started = false;

                if (_groupCreated)
                    _statesService.TryStopLiveGroup(new TryStopLiveGroupRequest(GroupId));
            }
        }
    }

    public void AddLiveIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
    {
        var lstIdentifiers = new List<ILantariaStateEntityIdentifier>();

        foreach (var identifier in identifiers)
        {
            var entityIdentifier = _configurationProvider.GetSourceStateEntityIdentifier(identifier);

            if (entityIdentifier == null)
            {
                _logger.Warning(
                    $"AddLiveIdentifiers: the given identifier '{identifier}' doesn't match any device and will be ignored",
                    Array.Empty<object>());
                continue;
            }

            lstIdentifiers.Add(entityIdentifier);
        }

        lstIdentifiers.ForEach(i => LiveIdentifiers.Add(i));

        if (_groupCreated)
            _statesService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, lstIdentifiers));
    }

    public void RemoveLiveIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
    {
        var lstIdentifiers = identifiers
            .Select(i => _configurationProvider.GetSourceStateEntityIdentifier(i) ?? i).ToList();
        lstIdentifiers.ForEach(i => LiveIdentifiers.Remove(i));

        if (_groupCreated)
            _statesService.RemoveLiveIdentifiers(new RemoveLiveIdentifiersRequest(GroupId, lstIdentifiers));
    }

    public void ClearLiveIdentifiers()
    {
        LiveIdentifiers.Clear();

        if (_groupCreated)
            _statesService.ClearLiveIdentifiers(new ClearLiveIdentifiersRequest(GroupId));
    }

    public void Dispose()
    {
        _statesProvider.ConnectionStatusChanged -= OnStatesProviderConnectionStatusChanged;

        DisposeGroup();
    }

    private Task GetStatesAsync(IAsyncEnumerable<LiveStatesReply> dataAsync, CancellationToken token)
    {
        return MonitoredTask.ExecuteTask(async () =>
        {
            try
            {
                await foreach (var reply in dataAsync.WithCancellation(token))
                {
                    reply.Notifications?.ForEach(i =>
                        i.Item.Configuration = _configurationProvider.GetStateEntity(i.Item.EntityIdentifier));
                    _statesReceived.Invoke(reply.GroupId, reply.Notifications);
                }
            }
            catch (Exception e)
            {
                if (e is not OperationCanceledException && e is not RpcException { StatusCode: StatusCode.Cancelled })
                    _logger.Error(e);
            }

            // DisposeGroup waits for this task, so it runs on another one, and not after a
            // DisposeGroup that already cancelled this stream.
            _ = Task.Run(() =>
            {
                lock (_syncLock)
                {
                    if (!token.IsCancellationRequested)
                        DisposeGroup();
                }
            });
        }, nameof(GetStatesAsync));
    }

    private void CreateGroup()
    {
        lock (_syncLock)
        {
            if (_groupCreated) return;

            _statesRetrievalCancellationTokenSource = new CancellationTokenSource();

            var callOptions = new CallOptions(cancellationToken: _statesRetrievalCancellationTokenSource.Token);
            var context = new ProtoBuf.Grpc.CallContext(callOptions);
            DataStream = _statesService.AddLiveGroup(new AddLiveGroupRequest(GroupId), context);

            _statesRetrievalTask = GetStatesAsync(DataStream, _statesRetrievalCancellationTokenSource.Token);

            if (LiveIdentifiers.Any())
                _statesService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, LiveIdentifiers));

            _groupCreated = true;
        }
    }

    private void DisposeGroup()
    {
        lock (_syncLock)
        {
            if (!_groupCreated) return;

            _groupCreated = false;

            try
            {
                _statesService.RemoveLiveGroup(new RemoveLiveGroupRequest(GroupId));
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to remove living group {{{GroupId}}}", Array.Empty<object>());
            }

            try
            {
                _statesRetrievalCancellationTokenSource?.Cancel();
                _statesRetrievalCancellationTokenSource = null;

                var statesRetrievalTask = _statesRetrievalTask;
                _statesRetrievalTask = null;

                if (statesRetrievalTask?.Wait(TimeSpan.FromSeconds(10)) == false)
                {
                    _logger.Error("Failed to stop Live States group");
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to remove living group {{{GroupId}}}", Array.Empty<object>());
            }
        }
    }
}
