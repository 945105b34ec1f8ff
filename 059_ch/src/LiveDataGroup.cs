/*
 * Keeps one server-side live data group in step with a local copy of its identifiers, update rate
 * and mode. Each streamed reply goes to the dataReceived callback after configuration is attached
 * to every item. CreateGroup opens the server stream, starts a reader task and replays the stored
 * settings. DisposeGroup removes the group, cancels the stream and waits for the reader. Public
 * members change local state first and call the server only while _groupCreated is true, so
 * changes made while disconnected are sent on the next CreateGroup. A Recovering status tears the
 * group down, and Connected rebuilds it and restarts it if _started is set.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;
using ch.AlraBex.Lantaria.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using ProtoBuf.Grpc;
using System.Runtime.ExceptionServices;
using ch.AlraBex.Lantaria;

class LiveDataGroup : IDisposable
{
    /// <summary>
    /// True from the end of a CreateGroup until the next DisposeGroup; every server call made by
    /// the public members depends on it.
    /// </summary>
    private bool _groupCreated;
    private readonly LiveDataProvider _liveDataProvider;
    private readonly ILiveDataService _liveDataService;
    private readonly ConfigurationProvider _configurationProvider;
    private readonly Action<Guid, IEnumerable<ILantariaDataItem>> _dataReceived;
    private CancellationTokenSource _dataRetrievalCancellationTokenSource;
    private TimeSpan _updateRate;
    private LiveDataMode _asynchronousMode;
    private Task _dataRetrievalTask;
    /// <summary>
    /// Holds the caller's Start/Stop request apart from the server group, so the Connected handler
    /// can restart a rebuilt group; Started instead reports whether the reader task is running.
    /// </summary>
    private bool _started;
    private readonly object _syncLock = new();
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveDataGroup));
    /// <summary>
    /// True only inside the reader task's async flow, so DisposeGroup called from that task does
    /// not wait on the task it is running in.
    /// </summary>
    private static readonly AsyncLocal<bool> _onReaderTask = new();

    public Guid GroupId { get; }
    public HashSet<ILantariaDataEntityIdentifier> LiveIdentifiers { get; } = new();
    public TimeSpan UpdateRate
    {
        get => _updateRate;
        set
        {
            // The value is kept even with no group, because CreateGroup sends the stored rate when
            // the group is next built.
            _updateRate = value;
            if (_groupCreated)
            {
                _liveDataService.ChangeUpdateRate(new ChangeUpdateRateRequest(GroupId, value));
            }
        }
    }

    public LiveDataMode AsynchronousMode
    {
        get => _asynchronousMode;
        set
        {
            _asynchronousMode = value;
            if (_groupCreated)
            {
                _liveDataService.ChangeAsynchronousMode(new ChangeAsynchronousModeRequest(GroupId, value));
            }
        }
    }

    public IAsyncEnumerable<LiveDataReply> DataStream { get; private set; }

    public bool Started
    {
        // Goes false as soon as the stream ends, even if _started is still true.
        get => _dataRetrievalTask is not null && !_dataRetrievalTask.IsCompleted;
    }

    public LiveDataGroup(
        LiveDataProvider liveDataProvider,
        ILiveDataService liveDataService,
        ConfigurationProvider configurationProvider,
        Guid groupId,
        Action<Guid, IEnumerable<ILantariaDataItem>> dataReceived)
    {
        _liveDataProvider = liveDataProvider ?? throw new ArgumentNullException(nameof(liveDataProvider));
        _liveDataService = liveDataService ?? throw new ArgumentNullException(nameof(liveDataService));
        _configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
        _dataReceived = dataReceived ?? throw new ArgumentNullException(nameof(dataReceived));
        GroupId = groupId;

        _liveDataProvider.ConnectionStatusChanged += OnLiveDataProviderConnectionStatusChanged;
        // CreateGroup runs before the two setters, so it first sends the fields' default values;
        // the setters then send 50 ms and OnlyLastValues at once because _groupCreated is already
        // true.
        CreateGroup();
        UpdateRate = TimeSpan.FromMilliseconds(50);
        AsynchronousMode = LiveDataMode.OnlyLastValues;
    }

    public void Start()
    {
        lock (_syncLock)
        {
            if (!_started)
            {
                if (_groupCreated)
                {
                    // With no group, only _started is set, and the Connected handler sends the
                    // start request once the group exists.
                    _liveDataService.StartLiveGroup(new StartLiveGroupRequest(GroupId)); 
                }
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
                // Cleared before the server call, so the group counts as stopped even if
                // TryStopLiveGroup throws.
                _started = false;
                if (_groupCreated)
                {
                    _liveDataService.TryStopLiveGroup(new TryStopLiveGroupRequest(GroupId)); 
                }
            }
        }
    }

    public void AddLiveIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
    {
        // The HashSet drops duplicates locally, while the request carries the sequence exactly as
        // given.
        identifiers.ForEach(i => LiveIdentifiers.Add(i));
        if (_groupCreated)
        {
            _liveDataService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, identifiers)); 
        }
    }

    public void RemoveLiveIdentifiers(IEnumerable<ILantariaDataEntityIdentifier> identifiers)
    {
        identifiers.ForEach(i => LiveIdentifiers.Remove(i));
        if (_groupCreated)
        {
            _liveDataService.RemoveLiveIdentifiers(new RemoveLiveIdentifiersRequest(GroupId, identifiers)); 
        }
    }

    public void ClearLiveIdentifiers()
    {
        LiveIdentifiers.Clear();
        if (_groupCreated)
        {
            _liveDataService.ClearLiveIdentifiers(new ClearLiveIdentifiersRequest(GroupId)); 
        }
    }

    public void Dispose()
    {
        _liveDataProvider.ConnectionStatusChanged -= OnLiveDataProviderConnectionStatusChanged;
        DisposeGroup();
    }

    private Task GetDataAsync(IAsyncEnumerable<LiveDataReply> dataAsync, CancellationToken token)
    {
        // The returned task becomes _dataRetrievalTask, which both Started and DisposeGroup rely
        // on.
        return MonitoredTask.ExecuteTask(async () =>
        {
            _onReaderTask.Value = true;
            try
            {
                await foreach (var dataItem in dataAsync.WithCancellation(token))
                {
                    // Data may be null; the callback then receives null.
                    dataItem.Data?.ForEach(i => i.Configuration = _configurationProvider.GetDataEntity(i.EntityIdentifier));
                    _dataReceived(dataItem.GroupId, dataItem.Data);
                }
                // The stream ended without cancellation, so the server closed it; the group is
                // removed and is rebuilt only on the next Connected status.
                if (!token.IsCancellationRequested)
                {
                    DisposeGroup();
                }
            }
            catch (Exception ex)
            {
                // Cancelled is the expected result of DisposeGroup cancelling the call, so only
                // other failures are logged.
                if (ex is not OperationCanceledException && !(ex is RpcException rpcEx && rpcEx.StatusCode == StatusCode.Cancelled))
                {
                    _logger.Error(ex);
                }

                // Any end of the stream not caused by DisposeGroup removes the group; it is rebuilt
                // only when the connection reports Connected again.
                if (!token.IsCancellationRequested)
                {
                    DisposeGroup();
                }
            }
        }, $"{nameof(GetDataAsync)} worker thread");
    }

    private void CreateGroup()
    {
        lock (_syncLock)
        {
            if (!_groupCreated)
            {
                // A new source is needed for each group lifetime, because DisposeGroup cancels the
                // old one and drops it.
                _dataRetrievalCancellationTokenSource = new CancellationTokenSource();
                DataStream = _liveDataService.AddGroup(new AddGroupRequest(GroupId),
                  callContext: new CallContext(new CallOptions(cancellationToken: _dataRetrievalCancellationTokenSource.Token)));
                _logger.Debug("Added data stream for group '{0}'.", GroupId);
                _dataRetrievalTask = GetDataAsync(DataStream, _dataRetrievalCancellationTokenSource.Token);
                // The stored identifiers are sent only when the set is not empty.
                if (LiveIdentifiers.Any())
                {
                    _liveDataService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, LiveIdentifiers)); 
                }
                _liveDataService.ChangeUpdateRate(new ChangeUpdateRateRequest(GroupId, UpdateRate));
                _liveDataService.ChangeAsynchronousMode(new ChangeAsynchronousModeRequest(GroupId, AsynchronousMode));
                // Set last, after the stored identifiers, rate and mode have been sent.
                _groupCreated = true;
            }
        }
    }

    private void DisposeGroup()
    {
        lock (_syncLock)
        {
            if (_groupCreated)
            {
                // Cleared first, so later DisposeGroup calls return at once, for example a
                // repeated Recovering status.
                _groupCreated = false;

                try
                {
                    // A failed RemoveGroup, such as when the connection is already gone, is logged
                    // so the local stream is still cancelled.
                    _liveDataService.RemoveGroup(new RemoveGroupRequest(GroupId)); 
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }

                try
                {
                    _dataRetrievalCancellationTokenSource?.Cancel();
                    _dataRetrievalCancellationTokenSource = null;
                    var dataRetrievalTask = _dataRetrievalTask;
                    _dataRetrievalTask = null;
                    // From the event handler this waits up to 10 s for the reader to see the
                    // cancellation. From the reader itself, when the stream ended, _onReaderTask
                    // is true and the wait is skipped.
                    if (dataRetrievalTask is not null && !_onReaderTask.Value && !dataRetrievalTask.Wait(TimeSpan.FromSeconds(10)))
                    {
                        _logger.Error("Timeout waiting for death of data reader thread.");
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }
    }

    private void OnLiveDataProviderConnectionStatusChanged(object sender, EventArgs<ConnectedObjectConnectionState> args)
    {
        // States other than Recovering and Connected are ignored.
        if (args.Data == ConnectedObjectConnectionState.Recovering)
        {
            DisposeGroup();
        }
        else if (args.Data == ConnectedObjectConnectionState.Connected)
        {
            CreateGroup();
            if (_started)
            {
                try
                {
                    // A failure is logged rather than thrown back into the code that raised the
                    // status event.
                    _liveDataService.StartLiveGroup(new StartLiveGroupRequest(GroupId)); 
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
        }
    }
}
