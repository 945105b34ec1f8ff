/*
 * Exposes live data groups to remote clients: AddGroup asks the live data manager for a group,
 * wraps it with a bounded reply channel and the call's cancellation token, stores the wrapper
 * under its group id, and returns the channel as the client's reply stream. The manager pushes
 * data back through TrySendLiveData, which looks the wrapper up by group id and hands the items to
 * it. Most other calls find a group by id, waiting up to three seconds for it to appear, and
 * forward to the underlying group. Removal, whether requested or triggered by client disconnect,
 * stops the group, disposes its wrapper and removes it from the manager. Every read or write of
 * the group dictionary happens while holding a lock on the dictionary itself.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Channels;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;


namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.LiveData;


public partial class LiveDataService : global::ch.AlraBex.Lantaria.Communication.Service, ILiveDataService
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("LiveDataService");
    private readonly ILiveDataManager _liveDataManager;
    /// <summary>
    /// Wrappers keyed by group id; every access locks this dictionary, and the lock is released
    /// before blocking waits or sends.
    /// </summary>
    private readonly Dictionary<Guid, LiveDataGroupWrapper> _groups = new Dictionary<Guid, LiveDataGroupWrapper>();
    /// <summary>
    /// Random per instance and used only in log messages, so that messages from several service
    /// instances can be told apart.
    /// </summary>
    private readonly Guid _serviceIdentifier = Guid.NewGuid();

    protected Logger Logger { get => _logger; }

    // Constructor.
    public LiveDataService(ICoreManager coreManager)
    {
        // A null manager fails here with ArgumentNullException, outside the try below, so it is
        // not wrapped in LantariaServerException.
        if (coreManager == null) throw new ArgumentNullException(nameof(coreManager));

        try
        {
            _logger.Debug($"Creating endpoint for service with identifier '{_serviceIdentifier}'...");

            _liveDataManager = coreManager.GetManager<ILiveDataManager>();
        }
        catch (Exception e)
        {
            _logger.Error(e);
            // Any failure while resolving the manager is logged and replaced by a
            // LantariaServerException carrying the resource message.
            throw new LantariaServerException(Properties.Resources.LiveDataAgentConstructorLantariaServerException);
        }
    }


    #region ILiveDataService Members

    public string ServiceName { get; } = "LiveDataAgent";


    public IAsyncEnumerable<LiveDataReply> AddGroup(AddGroupRequest request, CallContext callContext = default)
    {
        return ExecuteServerMethodSafely(nameof(AddGroup), () =>
        {
            lock (_groups)
            {
                // The lock is held from group creation until the wrapper is stored, so a
                // TrySendLiveData callback arriving from another thread in between waits and then
                // finds the wrapper.
                ILiveDataGroup liveDataGroup = _liveDataManager.CreateGroup(request.GroupId, TrySendLiveData);

                _logger.Debug($"Service '{_serviceIdentifier}': Created the live data group {liveDataGroup.GroupId}.");

                // Holds at most 10 pending replies; when a slow client leaves it full, the 11th
                // write discards the oldest queued reply instead of waiting.
                Channel<LiveDataReply> streamChannel = Channel.CreateBounded<LiveDataReply>(new BoundedChannelOptions(10)
                {
                    FullMode = BoundedChannelFullMode.DropOldest,
                    SingleReader = true, // Allows optimization for read operations by Channels library if it is known that there is only a single concurrent reader.
                    SingleWriter = true, // Allows optimization for write operations by the Channels library if it is known that there is only a single concurrent writer.
                    AllowSynchronousContinuations = true // The Channels library will execute continuations synchronously as part of the write operation.
                });

                LiveDataGroupWrapper liveDataGroupWrapper = new LiveDataGroupWrapper(liveDataGroup, callContext, streamChannel, OnClientDisconnected);
                // Dictionary.Add throws ArgumentException if a wrapper with this group id is
                // already stored.
                _groups.Add(liveDataGroup.GroupId, liveDataGroupWrapper);
                // Registered only after the wrapper is stored: if the call is already cancelled
                // the callback runs at once, and RemoveGroup must then find the entry (the lock is
                // reentrant on this thread).
                liveDataGroupWrapper.RegisterClientDisconnected();

                // The stream ends when the client cancels the call or when the wrapper's Dispose
                // completes the channel writer.
                return streamChannel.AsAsyncEnumerable(callContext.CancellationToken);
            }
        });
    }


    public void RemoveGroup(RemoveGroupRequest request)
    {
        ExecuteServerMethodSafely(nameof(RemoveGroup), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // Waits up to three seconds for the group to appear before treating the request as a
            // no-op.
            if (TryGetGroup(request.GroupId, out LiveDataGroupWrapper? liveDataGroupWrapper))
            {
                // The following call ensures that if the group is still started, it will be stopped before being removed.
                TryStopLiveGroup(new TryStopLiveGroupRequest(request.GroupId));

                bool removed;
                lock (_groups)
                {
                    // Removal happens under the lock and its result is checked, so when an
                    // explicit removal and a disconnect callback race, only one of them goes on to
                    // dispose the wrapper.
                    removed = _groups.Remove(request.GroupId);
                }
                if (!removed) return;

                _logger.Debug($"Service '{_serviceIdentifier}': Removed the live data group {request.GroupId}.");

                // The group is read before Dispose because Dispose sets the wrapper's
                // LiveDataGroup to null.
                ILiveDataGroup liveDataGroup = liveDataGroupWrapper!.LiveDataGroup;
                liveDataGroupWrapper.Dispose();
                _liveDataManager.RemoveGroup(liveDataGroup);
            }
        });
    }


    public void Clear()
    {
        ExecuteServerMethodSafely("Unknown", () =>
        {
            throw new NotSupportedException();
        });
    }


    public ContainsGroupReply ContainsGroup(ContainsGroupRequest request)
    {
        return ExecuteServerMethodSafely(nameof(ContainsGroup), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            lock (_groups)
            {
                bool contains = _groups.ContainsKey(request.GroupId);

                return new ContainsGroupReply(contains);
            }
        });
    }


    public GetLiveGroupCountReply GetLiveGroupCount()
    {
        return ExecuteServerMethodSafely("Unknown", () =>
        {
            lock (_groups)
            {
                return new GetLiveGroupCountReply(_groups.Count);
            }
        });
    }


    public void AddLiveIdentifiers(AddLiveIdentifiersRequest request)
    {
        ExecuteServerMethodSafely(nameof(AddLiveIdentifiers), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // GetGroup throws InvalidOperationException when the id is still unknown after its
            // three-second wait; the identifier methods below share this behaviour.
            GetGroup(request.GroupId).LiveDataGroup.Add(request.Identifiers);
        });
    }


    public ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request)
    {
        return ExecuteServerMethodSafely(nameof(ContainsLiveIdentifier), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            return new ContainsLiveIdentifierReply(GetGroup(request.GroupId).LiveDataGroup.Contains(request.Identifier));
        });
    }


    public void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request)
    {
        ExecuteServerMethodSafely(nameof(RemoveLiveIdentifiers), () =>
        {
            if (request.Identifiers == null) throw new ArgumentNullException(nameof(request));

            GetGroup(request.GroupId).LiveDataGroup.Remove(request.Identifiers);
        });
    }


    public void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request)
    {
        ExecuteServerMethodSafely(nameof(ClearLiveIdentifiers), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            GetGroup(request.GroupId).LiveDataGroup.Clear();
        });
    }


    public GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request)
    {
        return ExecuteServerMethodSafely(nameof(GetLiveIdentifiers), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            return new GetLiveIdentifiersReply(GetGroup(request.GroupId).LiveDataGroup.GetIdentifiers());
        });
    }


    public void ChangeUpdateRate(ChangeUpdateRateRequest request)
    {
        ExecuteServerMethodSafely(nameof(ChangeUpdateRate), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // The lookup comes before the log line, so an unknown group id fails without logging a
            // change.
            LiveDataGroupWrapper groupWrapper = GetGroup(request.GroupId);
            _logger.Debug($"Service '{_serviceIdentifier}': Change update rate for live data group.");

            groupWrapper.LiveDataGroup.ChangeUpdateRate(request.UpdateRate);
        });
    }


    public void ChangeAsynchronousMode(ChangeAsynchronousModeRequest request)
    {
        ExecuteServerMethodSafely(nameof(ChangeAsynchronousMode), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            LiveDataGroupWrapper groupWrapper = GetGroup(request.GroupId);
            _logger.Debug($"Service '{_serviceIdentifier}': Change asynchronous mode for live data group.");

            groupWrapper.LiveDataGroup.AsynchronousMode = request.LiveDataMode;
        });
    }


    public void StartLiveGroup(StartLiveGroupRequest request)
    {
        ExecuteServerMethodSafely(nameof(StartLiveGroup), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            LiveDataGroupWrapper groupWrapper = GetGroup(request.GroupId);

            // Starting twice is rejected; Started reflects the group's Active flag.
            if (groupWrapper.Started)
            {
                _logger.Error($"Could not start the live group with identifier '{request.GroupId}' since it was already started.");

                throw new InvalidOperationException($"Could not start the live group with identifier '{request.GroupId}' since it was already started.");
            }

            try
            {
                groupWrapper.Start();
            }
            catch (Exception e)
            {
                _logger.Error(e, "An exception occured while starting live data group.");
                // The failure is logged and rethrown unchanged, keeping the original stack trace.
                throw;
            }
        });
    }


    public TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request)
    {
        return ExecuteServerMethodSafely(nameof(TryStopLiveGroup), () =>
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // Returns true only when the group exists and was active; an unknown id (after the
            // wait) or an already stopped group both give false.
            if (TryGetGroup(request.GroupId, out LiveDataGroupWrapper? groupWrapper) && (groupWrapper!.Started))
            {
                _logger.Debug($"Service '{_serviceIdentifier}': Stop the live data group {request.GroupId}");

                groupWrapper.Stop();

                return new TryStopLiveGroupReply(true);
            }
            else
            {
                return new TryStopLiveGroupReply(false);
            }
        });
    }

    #endregion


    #region Members

    public override void Dispose()
    {
        // The base class is disposed before the groups are cleared, and any exception reaching
        // this method is logged rather than rethrown.
        base.Dispose();

        _logger.Debug($"Start 'dispose' of endpoint...");

        try
        {
            _logger.Debug($"Service '{_serviceIdentifier}': Stop and remove all live data groups...");

            Clear();
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }
    }


    private LiveDataGroupWrapper GetGroup(Guid groupId)
    {
        // Turns a failed lookup into an InvalidOperationException naming the group id.
        if (TryGetGroup(groupId, out LiveDataGroupWrapper? liveDataGroupWrapper)) return liveDataGroupWrapper!;
        else throw new InvalidOperationException($"No group with identifier '{groupId}' could be found. Was the group already stopped?");
    }


    private bool TryGetGroup(Guid groupId, out LiveDataGroupWrapper? liveDataGroupWrapper)
    {
        // Polls every 100 ms until the deadline; the first lookup always runs, so a present group
        // is found without sleeping, while a missing one costs about 30 attempts, roughly three
        // seconds.
        DateTime timeout = DateTime.UtcNow + TimeSpan.FromSeconds(3);

        do
        {
            lock (_groups)
            {
                if (_groups.TryGetValue(groupId, out liveDataGroupWrapper)) return true;
            }

            // The lock is released during the sleep so AddGroup can insert the awaited group
            // meanwhile.
            Thread.Sleep(100);
        }
        while (DateTime.UtcNow < timeout);

        return false;
    }


    /// <summary>
    /// Callback given to the manager for each group; it returns false once the group's wrapper is
    /// no longer stored.
    /// </summary>
    private bool TrySendLiveData(ILiveDataGroup group, IEnumerable<ILantariaDataItem> items)
    {
        LiveDataGroupWrapper? groupWrapper;

        lock (_groups)
        {
            if (!_groups.TryGetValue(group.GroupId, out groupWrapper)) return false;
        }

        // The send runs outside the lock, so delivering items does not block other dictionary
        // operations.
        return groupWrapper!.TrySendLiveData(items);
    }


    private void OnClientDisconnected(LiveDataGroupWrapper liveDataGroupWrapper)
    {
        // Disconnect takes the same path as a client's RemoveGroup call, including stopping the
        // group first.
        RemoveGroup(new RemoveGroupRequest(liveDataGroupWrapper.LiveDataGroup.GroupId));
    }

    #endregion


    #region Nested Classes

    private partial class LiveDataGroupWrapper : IDisposable
    {
        // Fields.
        private readonly Action<LiveDataGroupWrapper> _onClientDisconnected;
        private bool _clientDoNotFollow;
        private readonly CallContext _callContext;
        /// <summary>
        /// Set to null in Dispose; the null-conditional there keeps a repeated Dispose from
        /// touching the channel again.
        /// </summary>
        private Channel<LiveDataReply>? _streamChannel;
        private CancellationTokenRegistration _disconnectRegistration;

        // Internal.
        public ILiveDataGroup LiveDataGroup { get; private set; }

        // Properties.
        public bool Started { get { return LiveDataGroup.Active; } }

        // Constructor.
        public LiveDataGroupWrapper(ILiveDataGroup liveDataGroup, CallContext callContext, Channel<LiveDataReply> streamChannel, Action<LiveDataGroupWrapper> onClientDisconnected)
        {
            _onClientDisconnected = onClientDisconnected ?? throw new ArgumentNullException("onClientDisconnected");

            LiveDataGroup = liveDataGroup ?? throw new ArgumentNullException(nameof(liveDataGroup));
            _callContext = callContext;
            _streamChannel = streamChannel ?? throw new ArgumentNullException(nameof(streamChannel));


        }

        public void RegisterClientDisconnected()
        {
            // When the client disconnects, the token fires and the owning service removes this
            // group; if the token is already cancelled, the callback runs immediately.
            _disconnectRegistration = _callContext.CancellationToken.Register(OnClientDisconnected);
        }

        public void Start()
        {
            // The null-conditional makes Start and Stop no-ops once Dispose has cleared
            // LiveDataGroup.
            LiveDataGroup?.Start();
        }

        public void Stop()
        {
            LiveDataGroup?.Stop();
        }

        public void Dispose()
        {
            // Unregistered first so the disconnect callback cannot start a second removal while
            // this one is running.
            _disconnectRegistration.Dispose();

            try
            {
                // A failing Stop is logged and the group reference is still cleared in finally, so
                // channel completion below always runs.
                LiveDataGroup.Stop();
            }
            catch (Exception e)
            {
                _logger.Error(e, "An exception occured while stopping live data group.");
            }
            finally
            {
                LiveDataGroup = null!;
            }

            try
            {
                // Completing the writer ends the async enumeration returned to the client by
                // AddGroup.
                _streamChannel?.Writer.Complete();
            }
            catch (Exception e)
            {
                _logger.Error(e, "An exception occured while completing live data group writer channel.");
            }
            finally
            {
                _streamChannel = null;
            }
        }

        private void OnClientDisconnected()
        {
            try
            {
                // Runs as a cancellation callback; exceptions are logged here so they do not
                // escape into the code that cancelled the token.
                _onClientDisconnected(this);
            }
            catch (Exception e)
            {
                _logger.Error(e, "An exception occured while disconnecting client from live data group.");
            }
        }
    }

    #endregion
}
