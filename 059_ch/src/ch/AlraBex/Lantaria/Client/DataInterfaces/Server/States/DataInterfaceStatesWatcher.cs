/*
 * Keeps one live-states group open on a remote states service and passes its notifications to a
 * callback. CreateGroup opens the group's reply stream through AddLiveGroup, and GetEventsAsync
 * consumes that stream on a monitored task, attaching local configuration to each item before
 * calling the callback. Start, Stop and the identifier methods change the caller's intended state
 * locally and forward it to the service only while a group exists. On a Recovering status the
 * group is torn down; on Connected it is rebuilt, the cached identifiers are sent again and Start
 * is replayed with its stored flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Grpc.Core;

using ProtoBuf.Grpc;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States
{
    /// <summary>
    /// Dispose unsubscribes from connection changes before disposing the group, so a later
    /// Connected event cannot recreate it.
    /// </summary>
    internal class DataInterfaceStatesWatcher : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();

        /// <summary>
        /// Guards _groupCreated, _started, the token source and the task. Monitor locks are
        /// reentrant, so DisposeGroup can be called from code that already holds this lock.
        /// </summary>
        private readonly object _syncLock = new object();

        private readonly StatesProvider _statesProvider;

        private readonly IStatesService _statesService;

        private readonly ConfigurationProvider _configurationProvider;

        /// <summary>
        /// Receives data.Notifications unchanged, so it is called with null when a reply carries no
        /// notifications.
        /// </summary>
        private readonly Action<Guid, IEnumerable<StateItemNotification>> _statesReceived;

        /// <summary>
        /// True from CreateGroup until DisposeGroup. While false, the other methods update only
        /// local state and skip the remote calls.
        /// </summary>
        private bool _groupCreated;

        private CancellationTokenSource _statesRetrievalCancellationTokenSource;

        private Task _statesRetrievalTask;

        /// <summary>
        /// Records what the caller asked for, apart from the group. It survives DisposeGroup, so a
        /// later Connected event knows to restart delivery.
        /// </summary>
        private bool _started;

        // Sent to the remote interface again when the connection is re-established
        private bool _startedWithNotifyCurrentStates;

        /// <summary>
        /// Never changes, so every recreated group uses the same id on the service.
        /// </summary>
        public Guid GroupId { get; }

        /// <summary>
        /// Reflects whether the stream-reading task is still running, not _started. With no task,
        /// the null falls back to true and the property returns false.
        /// </summary>
        public bool Started => !(_statesRetrievalTask?.IsCompleted ?? true);

        public bool OnlyStateChange { get; set; }

        /// <summary>
        /// Holds remote (source) identifiers, not the caller's local ones. CreateGroup sends them
        /// again to each new group.
        /// </summary>
        public HashSet<ILantariaStateEntityIdentifier> LiveIdentifiers = new HashSet<ILantariaStateEntityIdentifier>();

        /// <summary>
        /// Replaced by each CreateGroup call with the stream of the newest group.
        /// </summary>
        public IAsyncEnumerable<LiveStatesReply> DataStream { get; private set; }

        public DataInterfaceStatesWatcher(
            StatesProvider statesProvider,
            IStatesService statesService,
            ConfigurationProvider configurationProvider,
            Guid groupId,
            Action<Guid, IEnumerable<StateItemNotification>> statesReceived)
        {
            _statesProvider = statesProvider ?? throw new ArgumentNullException(nameof(statesProvider));
            _statesService = statesService ?? throw new ArgumentNullException(nameof(statesService));
            _configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
            _statesReceived = statesReceived ?? throw new ArgumentNullException(nameof(statesReceived));

            GroupId = groupId;
            _statesProvider.ConnectionStatusChanged += OnStatesProviderConnectionStatusChanged;
            // The group and its stream open at construction, before Start is ever called.
            CreateGroup();
        }

        public void Start(bool notifyCurrentStates)
        {
            lock (_syncLock)
            {
                // Repeated calls do nothing until Stop, so a second Start with a different flag is
                // ignored.
                if (!_started)
                {
                    // Without a group, only the intent is stored; the Connected handler later
                    // sends StartLiveGroup with the stored flag.
                    if (_groupCreated)
                        _statesService.StartLiveGroup(new StartLiveGroupRequest(GroupId, notifyCurrentStates));

                    _started = true;
                    _startedWithNotifyCurrentStates = notifyCurrentStates;
                }
            }
        }

        public void Stop()
        {
            lock (_syncLock)
            {
                if (_started)
                {
                    // Cleared first so that a Connected event does not restart delivery after this
                    // call.
                    _started = false;
                    // We stop the live states, but we keep the live group alive.
                    if (_groupCreated)
                        _statesService.TryStopLiveGroup(new TryStopLiveGroupRequest(GroupId));
                }
            }
        }

        public void AddLiveIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
        {
            // The input is enumerated twice, once by Count() and once by the loop.
            List<ILantariaStateEntityIdentifier> remoteIdentifiers = new List<ILantariaStateEntityIdentifier>(identifiers.Count());
            foreach (var identifier in identifiers)
            {
                var remoteIdentifier = _configurationProvider.GetSourceStateEntityIdentifier(identifier);
                // Example: three identifiers where one has no mapping give one warning; the other
                // two are cached and sent.
                if (remoteIdentifier == null)
                {
                    _logger.Warning($"Cannot find the remote counterpart of {identifier}");
                }
                else
                {
                    remoteIdentifiers.Add(remoteIdentifier);
                }
            }

            // The HashSet drops duplicates locally, but the request still carries the full list.
            remoteIdentifiers.ForEach(i => LiveIdentifiers.Add(i));
            if (_groupCreated)
                _statesService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, remoteIdentifiers));
        }

        public void RemoveLiveIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
        {
            // Removal maps local identifiers to remote ones, like AddLiveIdentifiers; identifiers
            // without a remote counterpart are skipped.
            var remoteIdentifiers = identifiers
                .Select(i => _configurationProvider.GetSourceStateEntityIdentifier(i))
                .Where(i => i != null)
                .ToList();
            // Unmapped identifiers never reached the set, so skipping them here leaves it
            // consistent.
            remoteIdentifiers.ForEach(i => LiveIdentifiers.Remove(i));
            if (_groupCreated)
                _statesService.RemoveLiveIdentifiers(new RemoveLiveIdentifiersRequest(GroupId, remoteIdentifiers));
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

        private Task GetEventsAsync(IAsyncEnumerable<LiveStatesReply> dataAsync, CancellationToken token)
        {
            // Returns the task that DisposeGroup waits on; the await loop below runs inside it.
            return MonitoredTask.ExecuteTask(async () =>
                {
                    try
                    {
                        // The same token also cancels the gRPC call through the CallOptions built
                        // in CreateGroup.
                        await foreach (var data in dataAsync.WithCancellation(token))
                        {
                            // Configuration is resolved before the callback, so consumers receive
                            // items with their entity configuration set.
                            data.Notifications?.ForEach(
                                i => i.Item.Configuration =
                                    _configurationProvider.GetStateEntity(i.Item.EntityIdentifier));
                            _statesReceived(data.GroupId, data.Notifications);
                        }
                    }
                    catch (Exception exception)
                    {
                        // Cancellation from DisposeGroup is expected and not logged; other
                        // exceptions are.
                        if (exception is not OperationCanceledException &&
                            exception is not Grpc.Core.RpcException { StatusCode: Grpc.Core.StatusCode.Cancelled })
                        {
                            _logger.Error(exception);
                        }
                    }

                    // Any stream end not caused by DisposeGroup tears the group down; only a later
                    // Established event recreates it. DisposeGroup waits for this task, so it runs
                    // on another one.
                    _ = Task.Run(() =>
                    {
                        lock (_syncLock)
                        {
                            // A cancelled token means DisposeGroup already ran for this stream.
                            // Otherwise the stream ended on its own, for example when the server
                            // closed it or an error was logged.
                            if (!token.IsCancellationRequested)
                                DisposeGroup();
                        }
                    });
                },
                Properties.Resources.GetLiveStates);
        }

        private void CreateGroup()
        {
            lock (_syncLock)
            {
                if (!_groupCreated)
                {
                    // Each group gets a new token source because DisposeGroup cancels the old one
                    // and drops it.
                    _statesRetrievalCancellationTokenSource = new CancellationTokenSource();
                    var callOptions = new CallOptions(cancellationToken: _statesRetrievalCancellationTokenSource.Token);
                    DataStream = _statesService.AddLiveGroup(new AddLiveGroupRequest(GroupId), new CallContext(callOptions));
                    _statesRetrievalTask = GetEventsAsync(DataStream, _statesRetrievalCancellationTokenSource.Token);
                    // A recreated group on the service starts empty, so the identifiers cached
                    // before the disconnect must be sent again.
                    if (LiveIdentifiers.Any())
                    {
                        _statesService.AddLiveIdentifiers(new AddLiveIdentifiersRequest(GroupId, LiveIdentifiers));
                    }

                    // Set last, so the flag turns true only after the stream is open and the
                    // cached identifiers were sent.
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
                    // Cleared before any remote call, so nested or repeated calls find no group
                    // and return at once.
                    _groupCreated = false;
                    try
                    {
                        // A failure here is only logged, so the local stream is still cancelled
                        // and waited for.
                        _statesService.RemoveLiveGroup(new RemoveLiveGroupRequest(GroupId));
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, Properties.Resources.CommunicationErrorMessage);
                    }

                    try
                    {
                        // Cancelling ends the await loop; the task then skips DisposeGroup,
                        // since the group is already being torn down here.
                        _statesRetrievalCancellationTokenSource?.Cancel();
                        _statesRetrievalCancellationTokenSource = null;

                        // Waiting inside the lock is bounded; the task hands its own DisposeGroup
                        // call to another task, so it never needs this lock to end.
                        var task = _statesRetrievalTask;
                        _statesRetrievalTask = null;

                        // We avoid near-deadlock situations when the program is shutting down, the service seems to have closed down
                        // while the task is waiting. In rare occasions 2 or more seconds are needed.
                        // Also, we assume that if the task returns after the given time, it is anyway not needed anymore.
                        if (task != null && !task.Wait(TimeSpan.FromSeconds(10)))
                        {
                            _logger.Error(Properties.Resources.GetLiveStateTaskExitsDelayedMessage);
                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, Properties.Resources.CommunicationErrorMessage);
                    }
                }
            }
        }

        private void OnStatesProviderConnectionStatusChanged(object sender, EventArgs<ConnectedObjectConnectionState> args)
        {
            // Status values other than Recovering and Connected are ignored.
            if (args.Data == ConnectedObjectConnectionState.Recovering)
            {
                DisposeGroup();
            }
            else if (args.Data == ConnectedObjectConnectionState.Connected)
            {
                // Does nothing if the group still exists, for example when no Recovering status
                // came before Connected.
                CreateGroup();
                // Read without the lock, so a concurrent Start or Stop may or may not be seen by
                // this replay.
                if (_started)
                {
                    try
                    {
                        // Replays the flag stored by the last Start; errors are logged so the
                        // status event itself does not fail.
                        _statesService.StartLiveGroup(new StartLiveGroupRequest(GroupId, _startedWithNotifyCurrentStates));
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, Properties.Resources.CommunicationErrorMessage);
                    }
                }
            }
        }
    }
}
