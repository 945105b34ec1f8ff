/*
 * Serves state queries from a storage manager and live state subscriptions from a live-states
 * manager, with every public operation run through ExecuteServerMethodSafely. State reads come in
 * four shapes: counts and existence checks, a one-shot read collected into an array, server-held
 * readers keyed by a Guid (open, read one item at a time, close), and streamed reads whose replies
 * flow through a bounded channel, with the request tracked until it finishes or is cancelled. Live
 * groups are created by AddLiveGroup, which stores a wrapper holding the group and its reply
 * channel; later calls address the group by id, and the manager pushes notifications back through
 * TrySendLiveData. A cancelled client call removes its group through the same path as
 * RemoveLiveGroup. The three dictionaries are shared across calls, and each is guarded by locking
 * on the dictionary itself.
 */
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.States
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Channels;
    using Common;
    using Common.Services.States;
    using Lantaria.Common.Configuration.Items.States;
    using Lantaria.Server.Common;
    using JetBrains.Annotations;
    using ProtoBuf.Grpc;

    public partial class StatesService : Lantaria.Communication.Service, IStatesService
    {
        #region Constructors

        /// <summary>
        /// Resolves both managers once and keeps them for the lifetime of the service; every later
        /// operation depends on these two fields.
        /// </summary>
        public StatesService([NotNull] ICoreManager coreManager)
        {
            // The null check sits outside the try block, so a null manager surfaces as
            // ArgumentNullException rather than being converted into a LantariaServerException.
            if (coreManager == null)
            {
                throw new ArgumentNullException(nameof(coreManager));
            }

            // Any failure to resolve either manager is logged with its original exception and
            // surfaced as an LantariaServerException.
            try
            {
                this._liveStatesManager = coreManager.GetManager<ILiveStatesManager>();
                this._storageManager = coreManager.GetManager<IStorageManager>();
            }
            catch (Exception exception)
            {
                StatesService._logger.Error(exception);
                throw new LantariaServerException(Properties.Resources.StatesAgentConstructorLantariaServerException);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        public string ServiceName
        {
            // Always returns the constant "StatesService", so it is never null.
            get { return nameof(StatesService); }
        }

        #endregion

        #region Protected properties

        protected Logger Logger
        {
            // Exposes the single static logger shared by every instance and by the nested wrapper.
            get { return StatesService._logger; }
        }

        #endregion

        public void CancelRequest(CancelRequest request)
        {
            void CancelRequestInner()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Stays null when the id is unknown, so the null-conditional call below turns an
                // unknown id into a logged warning and a no-op.
                StatesStreamRequest asyncRequest;
                lock (this._asyncRequests)
                {
                    if (!this._asyncRequests.TryGetValue(request.RequestId, out asyncRequest))
                    {
                        StatesService._logger.Warning("Try to cancel an unknown async request.");
                    }
                }

                // Cancel is called after the lock is released, so the lock is not held while the
                // request does its cancellation work.
                asyncRequest?.Cancel();
            }

            this.ExecuteServerMethodSafely(nameof(CancelRequest), CancelRequestInner);
        }

        public GetStatesCountReply GetStatesCount(GetStatesCountRequest request,
            CallContext callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(GetStatesCount), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The call's cancellation token is passed to the count, so a client that cancels
                // can stop a long count early.
                return new GetStatesCountReply(
                    this._storageManager.StatesAccess.CalculateStatesCount(request.Filter,
                        callContext.CancellationToken));
            });
        }

        public HasStatesReply HasStates(HasStatesRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(HasStates), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Unlike GetStatesCount, this check does not receive a cancellation token.
                return new HasStatesReply(this._storageManager.StatesAccess.HasStates(request.Filter));
            });
        }

        public IAsyncEnumerable<GetStatesAsyncReply> GetStatesAsync(GetStatesAsyncRequest request,
            CallContext context = default)
        {
            return this.ExecuteServerMethodSafely(nameof(GetStatesAsync), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Create the return stream channel
                var getStatesChannel = Channel.CreateBounded<GetStatesAsyncReply>(new BoundedChannelOptions(10)
                {
                    FullMode = BoundedChannelFullMode.Wait,
                    SingleWriter = true,
                    SingleReader = true,
                    AllowSynchronousContinuations = true,
                });

                // The request receives the whole channel, the call context and the filter, and
                // produces the replies that the client reads from the returned stream.
                var stateItemEnumerator =
                    new StatesStreamRequest(request.RequestId, getStatesChannel, context, this._storageManager,
                        request.Filter);
                // Subscribing before registration lets OnEventAsyncRequestFinished remove the
                // entry and unsubscribe once the request ends.
                stateItemEnumerator.RequestFinished += this.OnEventAsyncRequestFinished;
                lock (this._asyncRequests)
                {
                    // Dictionary.Add throws ArgumentException if a request with the same id is
                    // already tracked. Registration lets CancelRequest find this request by its
                    // id.
                    this._asyncRequests.Add(stateItemEnumerator.Id, stateItemEnumerator);
                }

                // Return the stream reader
                return getStatesChannel.AsAsyncEnumerable(context.CancellationToken);
            });
        }

        public GetStatesReply GetStatesSync(GetStatesRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(GetStatesSync), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Lire toutes les données
                using var reader = this._storageManager.StatesAccess.ExecuteReader(request.Filter);
                // Every matching item is buffered in memory before the reply is built, so memory
                // use grows with the size of the result. The reader is disposed when the lambda
                // returns.
                var result = new List<ILantariaStateItem>();
                while (reader.TryRead(out var item))
                {
                    result.Add(item);
                }

                return new GetStatesReply(result.ToArray());
            });
        }
        
        public OpenReaderReply OpenReader(OpenReaderRequest request)
        {
            return this.ExecuteServerMethodSafely<OpenReaderReply>(nameof(OpenReader), new Func<OpenReaderReply>(OpenReaderInner));

            OpenReaderReply OpenReaderInner()
            {
                if (request == null)
                    throw new ArgumentNullException("request");
                // The new Guid is the client's handle for the reader. The reader stays open in the
                // dictionary until CloseItemReader is called with this key.
                Guid key = Guid.NewGuid();
                lock (_statesReaders)
                    _statesReaders.Add(key, new StatesReader(this._storageManager, request.Filter));
                return new OpenReaderReply(key);
            }
        }

        public TryReadStateItemReply TryReadStateItem(
            TryReadStateItemRequest request)
        {
            return this.ExecuteServerMethodSafely<TryReadStateItemReply>(nameof(TryReadStateItem), new Func<TryReadStateItemReply>(TryReadStateItemInner));

            TryReadStateItemReply TryReadStateItemInner()
            {
                if (request == null)
                    throw new ArgumentNullException("request");
                StatesReader reader;
                lock (_statesReaders)
                {
                    // An unknown or already closed reader id is not an error: the reply is simply
                    // (false, null).
                    if (!_statesReaders.TryGetValue(request.ReaderId, out reader))
                        return new TryReadStateItemReply(false, null);
                }

                ILantariaStateItem item;
                // The read runs outside the lock, so a slow read on one reader does not block
                // other clients from opening, reading or closing their own readers.
                return new TryReadStateItemReply(reader.TryRead(out item), item);
            }

        }

        public void CloseItemReader(CloseItemReaderRequest request)
        {
            this.ExecuteServerMethodSafely(nameof(CloseItemReader), () =>
            {
                if (request == null)
                    throw new ArgumentNullException("request");
                StatesReader statesReader;
                lock (_statesReaders)
                {
                    // An unknown id returns silently, so closing the same reader twice is
                    // harmless.
                    if (!_statesReaders.TryGetValue(request.ReaderId, out statesReader))
                        return;
                    // The entry is removed under the lock and disposed after the lock is released.
                    // Once removed, a concurrent TryReadStateItem can no longer find the reader.
                    _statesReaders.Remove(request.ReaderId);
                }

                statesReader.Dispose();
            });
        }

        #region Live data services

        public IAsyncEnumerable<LiveStatesReply> AddLiveGroup(AddLiveGroupRequest request,
            CallContext callContext = default)
        {
            return this.ExecuteServerMethodSafely(nameof(AddLiveGroup), AddLiveGroupInner);

            IAsyncEnumerable<LiveStatesReply> AddLiveGroupInner()
            {
                // The whole creation runs under the groups lock, so no other call can look up this
                // group until its wrapper has been added and its disconnect callback registered.
                lock (this._liveGroups)
                {
                    // TrySendLiveData is handed to the manager as the group's delivery callback,
                    // and notifications for this group arrive through it.
                    var liveStatesGroup = this._liveStatesManager.CreateGroup(request.GroupId, this.TrySendLiveData);
                    _logger.Debug($"Created the live states group {request.GroupId}.");

                    // DropOldest keeps the live writer from ever blocking: when 10 replies are
                    // unread, the oldest is discarded. If 12 notifications arrive before the
                    // client reads, the first 2 are lost and the client sees replies 3 through 12.
                    var streamChannel = Channel.CreateBounded<LiveStatesReply>(new BoundedChannelOptions(10)
                    {
                        FullMode = BoundedChannelFullMode.DropOldest,
                        SingleWriter = true,
                        SingleReader = true,
                        AllowSynchronousContinuations = true,
                    });
                    var wrapper = new StatesService.LiveStatesGroupWrapper(liveStatesGroup, callContext, streamChannel, this.OnClientDisconnected);
                    // Dictionary.Add throws ArgumentException if this group id is already
                    // registered.
                    this._liveGroups.Add(liveStatesGroup.GroupId, wrapper);
                    // If the call is already cancelled, registration runs RemoveLiveGroup on this
                    // thread. The lock is reentrant for the same thread, so that removal finds the
                    // group just added, removes it, completes its channel, and the reader returned
                    // below ends immediately.
                    wrapper.RegisterClientDisconnected();

                    return streamChannel.AsAsyncEnumerable(callContext.CancellationToken);
                }
            }
        }

        public void RemoveLiveGroup(RemoveLiveGroupRequest request)
        {
            this.ExecuteServerMethodSafely(nameof(RemoveLiveGroup), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // TryGetGroup waits up to about 3 seconds for an unknown id, and the stop request
                // below looks the group up again.
                if (this.TryGetGroup(request.GroupId, out var liveGroupWrapper))
                {
                    // The group is stopped before it is unregistered, so it is no longer active
                    // when the wrapper is disposed.
                    this.TryStopLiveGroup(new TryStopLiveGroupRequest(request.GroupId));

                    lock (this._liveGroups)
                    {
                        // Once the entry is removed, TrySendLiveData can no longer find the
                        // wrapper and returns false instead of writing to a channel that is about
                        // to be completed.
                        this._liveGroups.Remove(request.GroupId);
                    }

                    StatesService._logger.Debug($"Removed the live states group {request.GroupId}");
                    // The group is captured first because the wrapper's Dispose sets
                    // LiveStatesGroup to null.
                    var liveStatesGroup = liveGroupWrapper.LiveStatesGroup;
                    liveGroupWrapper.Dispose();
                    this._liveStatesManager.RemoveGroup(liveStatesGroup);
                }
            });
        }

        public void ClearLiveGroups()
        {
            // The body always throws NotSupportedException, raised inside
            // ExecuteServerMethodSafely.
            this.ExecuteServerMethodSafely(nameof(ClearLiveGroups), () => { throw new NotSupportedException(); });
        }

        public ContainsLiveGroupReply ContainsLiveGroup(ContainsLiveGroupRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(ContainsLiveGroup), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                lock (this._liveGroups)
                {
                    // This check does not wait: unlike TryGetGroup, it reports only what is
                    // registered at this moment.
                    return new ContainsLiveGroupReply(this._liveGroups.ContainsKey(request.GroupId));
                }
            });
        }

        public GetLiveGroupCountReply GetLiveGroupCount()
        {
            return this.ExecuteServerMethodSafely(nameof(GetLiveGroupCount), () =>
            {
                lock (this._liveGroups)
                {
                    return new GetLiveGroupCountReply(this._liveGroups.Count);
                }
            });
        }

        public void AddLiveIdentifiers(AddLiveIdentifiersRequest request)
        {
            void AddLiveIdentifiersInner()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // GetGroup waits up to about 3 seconds and then throws InvalidOperationException
                // if the group still does not exist. The same applies to every identifier method
                // below.
                var liveDataGroupWrapper = this.GetGroup(request.GroupId);
                liveDataGroupWrapper.LiveStatesGroup.AddIdentifiers(request.Identifiers);
            }

            this.ExecuteServerMethodSafely(nameof(AddLiveIdentifiers), AddLiveIdentifiersInner);
        }

        public ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(ContainsLiveIdentifier), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                var group = this.GetGroup(request.GroupId);
                return new ContainsLiveIdentifierReply(group.LiveStatesGroup.ContainsIdentifier(request.Identifier));
            });
        }

        public void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request)
        {
            void RemoveLiveIdentifiersInner()
            {
                if (request.Identifiers == null)
                {
                    throw new ArgumentNullException(nameof(request.Identifiers));
                }

                var group = this.GetGroup(request.GroupId);
                group.LiveStatesGroup.RemoveIdentifiers(request.Identifiers);
            }

            this.ExecuteServerMethodSafely(nameof(RemoveLiveIdentifiers), RemoveLiveIdentifiersInner);
        }

        public void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request)
        {
            void ClearLiveIdentifiersInner()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                var group = this.GetGroup(request.GroupId);
                group.LiveStatesGroup.ClearIdentifiers();
            }

            this.ExecuteServerMethodSafely(nameof(ClearLiveIdentifiers), ClearLiveIdentifiersInner);
        }

        public GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(GetLiveIdentifiers), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                var group = this.GetGroup(request.GroupId);
                return new GetLiveIdentifiersReply(group.LiveStatesGroup.GetIdentifiers());
            });
        }

        public void StartLiveGroup(StartLiveGroupRequest request)
        {
            void StartLiveGroupInner()
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                var liveDataGroupWrapper = this.GetGroup(request.GroupId);
                // Starting an active group is rejected with InvalidOperationException. Callers
                // that are unsure of the state should check or stop the group first.
                if (liveDataGroupWrapper.Started)
                {
                    StatesService._logger.Error("Failed to start the live states group {0}.", request.GroupId);
                    throw new InvalidOperationException($"Failed to start the live data group {request.GroupId}.");
                }

                try
                {
                    liveDataGroupWrapper.Start(request.NotifyCurrentStates);
                }
                catch (Exception exception)
                {
                    StatesService._logger.Error(exception, "Failed to start the live states group.");
                    // A bare throw keeps the original stack trace after logging.
                    throw;
                }
            }

            this.ExecuteServerMethodSafely(nameof(StartLiveGroup), StartLiveGroupInner);
        }

        public TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request)
        {
            return this.ExecuteServerMethodSafely(nameof(TryStopLiveGroup), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Returns true only when the group exists and is active. An inactive group, or an
                // unknown one after the lookup wait, yields false.
                if (this.TryGetGroup(request.GroupId, out var liveStateGroupWrapper) && liveStateGroupWrapper.Started)
                {
                    StatesService._logger.Debug($"Stop the live states group {request.GroupId}");
                    liveStateGroupWrapper.Stop();
                    return new TryStopLiveGroupReply(true);
                }

                return new TryStopLiveGroupReply(false);
            });
        }

        #endregion

        public override void Dispose()
        {
            // The base service is released first; clearing the live groups afterwards is wrapped
            // so that any exception is logged and Dispose still completes.
            base.Dispose();

            StatesService._logger.Debug("Release service.");
            try
            {
                this.ClearLiveGroups();
            }
            catch (Exception exception)
            {
                StatesService._logger.Error(exception);
            }
        }

        public override string ToString()
        {
            // Since ServiceName is constant, the result is always "StatesService: StatesService;".
            return "StatesService: " + (this.ServiceName ?? string.Empty) + ";";
        }


        private StatesService.LiveStatesGroupWrapper GetGroup([NotNull] Guid groupId)
        {
            StatesService.LiveStatesGroupWrapper liveDataGroupWrapper;
            if (this.TryGetGroup(groupId, out liveDataGroupWrapper))
                return liveDataGroupWrapper;
            // The message includes the Guid, which helps match the failure to the group id the
            // client sent.
            throw new InvalidOperationException(string.Format("The live states group with id {0} does not exist.", groupId));
        }

        // Critical: we wait until the groups is ready!!!!
        private bool TryGetGroup(Guid groupId, out StatesService.LiveStatesGroupWrapper liveDataGroupWrapper)
        {
            // The lookup polls every 100 ms for up to 3 seconds, about 30 attempts, to tolerate a
            // call that arrives while AddLiveGroup is still registering the group. The lock is
            // released before each sleep so AddLiveGroup can add the group in between. A missing
            // id therefore blocks the calling thread for about 3 seconds before returning false.
            DateTime deadline = DateTime.UtcNow + TimeSpan.FromSeconds(3);
            do
            {
                lock (_liveGroups)
                {
                    if (_liveGroups.TryGetValue(groupId, out liveDataGroupWrapper))
                        return true;
                }

                Thread.Sleep(100);
            } while (DateTime.UtcNow < deadline);

            return false;
        }

        private bool TrySendLiveData(
            ILiveStatesGroup group,
            IEnumerable<StateItemNotification> items)
        {
            StatesService.LiveStatesGroupWrapper statesServiceWrapper;
            lock (_liveGroups)
            {
                // Unlike TryGetGroup, this does not wait: a notification for a group that is not,
                // or no longer, registered is refused at once by returning false.
                if (!_liveGroups.TryGetValue(group.GroupId, out statesServiceWrapper))
                    return false;
            }

            // Send can fail, channel can be close
            return statesServiceWrapper.TrySendLiveStates(items);
        }

        private void OnClientDisconnected(StatesService.LiveStatesGroupWrapper liveDataGroupWrapper)
        {
            // Client disconnect without removing it livedatagroup
            var req = new RemoveLiveGroupRequest(liveDataGroupWrapper.LiveStatesGroup.GroupId);
            // This goes through the same path as an explicit RemoveLiveGroup, so the group is
            // stopped, unregistered, its channel completed and the manager told to drop it.
            RemoveLiveGroup(req);
        }

        private void OnEventAsyncRequestFinished(StatesStreamRequest request, EventArgs args)
        {
            lock (this._asyncRequests)
            {
                // Unsubscribing and removing happen together under the lock. Remove returns false
                // without throwing if the id was already gone.
                request.RequestFinished -= this.OnEventAsyncRequestFinished;
                this._asyncRequests.Remove(request.Id);
            }
        }
        
        /// <summary>
        /// Created once for the type and shared by all instances and by the nested wrapper.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StatesService));

        private partial class LiveStatesGroupWrapper : IDisposable
        {
            public ILiveStatesGroup LiveStatesGroup { get; private set; }

            public bool Started
            {
                // Mirrors the group's Active flag, so the wrapper keeps no separate started state
                // that could drift from the group.
                get => this.LiveStatesGroup.Active;
            }

            public LiveStatesGroupWrapper(
                [NotNull] ILiveStatesGroup liveStatesGroup,
                CallContext callContext,
                [NotNull] Channel<LiveStatesReply> streamChannel,
                [NotNull] Action<LiveStatesGroupWrapper> onClientDisconnected)
            {
                this.LiveStatesGroup = liveStatesGroup ?? throw new ArgumentNullException(nameof(liveStatesGroup));
                this._onClientDisconnected = onClientDisconnected ??
                                             throw new ArgumentNullException(nameof(onClientDisconnected));
                this._callContext = callContext;
                this._streamChannel = streamChannel ?? throw new ArgumentNullException(nameof(streamChannel));
            }

            public void RegisterClientDisconnected()
            {
                // The disconnect callback fires when the call's cancellation token is cancelled.
                // If the token is already cancelled, the registration runs it synchronously here.
                this._cancellationRegistration = this._callContext.CancellationToken.Register(this.OnClientDisconnected);
            }

            public void Start(bool notifyCurrentStates)
            {
                // The null-conditional makes Start and Stop no-ops once Dispose has cleared the
                // group.
                this.LiveStatesGroup?.Start(notifyCurrentStates);
            }

            public void Stop()
            {
                this.LiveStatesGroup?.Stop();
            }

            public void Dispose()
            {
                // The registration is disposed first, so cancelling the call after this point no
                // longer triggers a second removal of the same group.
                this._cancellationRegistration.Dispose();
                try
                {
                    // A failure to stop is logged and not rethrown, so the stream channel below is
                    // still completed.
                    this.LiveStatesGroup.Stop();
                }
                catch (Exception ex)
                {
                    StatesService._logger.Error(ex, "Failed to stop the live data group.");
                }
                finally
                {
                    // Clearing the reference in finally means the group is released even when Stop
                    // throws.
                    this.LiveStatesGroup = null;
                }

                try
                {
                    var streamChannel = this._streamChannel;
                    // After a first Dispose the field is null, so a repeated Dispose returns here
                    // instead of completing the writer again. The finally block still runs on this
                    // return.
                    if (streamChannel == null)
                        return;
                    // Completing the writer ends the client's async enumeration of live replies
                    // once buffered items are consumed.
                    streamChannel.Writer.Complete();
                }
                catch (Exception ex)
                {
                    StatesService._logger.Error(ex, "Failed to close the response stream channel.");
                }
                finally
                {
                    this._streamChannel = null;
                }
            }

            private void OnClientDisconnected()
            {
                try
                {
                    // Runs as a cancellation-token callback. Catching here logs failures from the
                    // removal instead of letting them escape from the callback into whatever code
                    // cancels the token.
                    this._onClientDisconnected(this);
                }
                catch (Exception ex)
                {
                    StatesService._logger.Error(ex, "Failed to signal that the client disconnected.");
                }
            }

            private readonly Action<LiveStatesGroupWrapper> _onClientDisconnected;

            private bool _clientDoNotFollow;

            private Channel<LiveStatesReply> _streamChannel;

            private readonly CallContext _callContext;

            private CancellationTokenRegistration _cancellationRegistration;
        }
        
        /// <summary>
        /// Live group wrappers keyed by group id, guarded by locking on the dictionary. An entry
        /// lives from AddLiveGroup until RemoveLiveGroup or the client's disconnection.
        /// </summary>
        private readonly Dictionary<Guid, StatesService.LiveStatesGroupWrapper> _liveGroups = new Dictionary<Guid, StatesService.LiveStatesGroupWrapper>();

        /// <summary>
        /// Streaming requests in progress, keyed by request id, guarded by locking on the
        /// dictionary. An entry is removed when its request raises RequestFinished.
        /// </summary>
        private readonly Dictionary<Guid, StatesStreamRequest> _asyncRequests = new Dictionary<Guid, StatesStreamRequest>();

        /// <summary>
        /// Open readers keyed by the Guid returned from OpenReader, guarded by locking on the
        /// dictionary. An entry is removed and disposed only by CloseItemReader.
        /// </summary>
        private readonly Dictionary<Guid, StatesReader> _statesReaders = new Dictionary<Guid, StatesReader>();

        private readonly ILiveStatesManager _liveStatesManager;

        private readonly IStorageManager _storageManager;

    }
}
