/*
 * Serves remote event operations on top of three managers fetched from the core manager: reading
 * stored events from the storage manager, pushing live event groups through the live events
 * manager, and passing create, update and delete calls to the events manager. Stored events can be
 * read in three ways: as one complete list, as a stream fed through a bounded channel, or through
 * a server-held reader that the client opens, reads item by item and then closes by its GUID. A
 * client starts a live group with AddLiveGroup, which returns the stream, then sets constraints
 * and identifiers and calls Start. The group ends when the client cancels the call or calls
 * RemoveLiveGroup; either way the group is stopped, unregistered and its stream completed. Async
 * requests, live groups and open readers are each kept in a dictionary that is locked on itself,
 * and every public operation runs its body through ExecuteServerMethodSafely under a
 * "ServiceName::Method" label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;
using ch.AlraBex.Lantaria.Server.Communication.Server.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Events
{
    public partial class EventsService : global::ch.AlraBex.Lantaria.Communication.Service, IEventsService
    {
        /// <summary>
        /// Used as the prefix of every label passed to ExecuteServerMethodSafely, so all labels
        /// read "IEventsService::MethodName".
        /// </summary>
        public string ServiceName => nameof(IEventsService);

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(EventsService));

        /// <summary>
        /// Live groups by group id. Every access locks this dictionary, because calls from clients,
        /// disconnect callbacks and the live data callback TrySendLiveData reach it from different
        /// threads.
        /// </summary>
        private readonly Dictionary<Guid, LiveDataGroupWrapper> _liveGroups = new Dictionary<Guid, LiveDataGroupWrapper>();
        /// <summary>
        /// Streaming event reads by request id. Entries are added by GetEventsAsync, looked up by
        /// CancelRequest and removed by OnEventAsyncRequestFinished, all while holding a lock on
        /// this dictionary.
        /// </summary>
        private readonly Dictionary<Guid, EventAsyncRequest> _asyncRequests = new Dictionary<Guid, EventAsyncRequest>();
        /// <summary>
        /// Instance-wide lock that makes create, update and delete calls through this service run
        /// one at a time, so the events manager never sees two of them at once from here.
        /// </summary>
        private readonly object _eventManagerUpdateDeleteLocker = new object();

        private readonly IEventsManager _eventsManager;
        private readonly IStorageManager _storageManager;
        private readonly ILiveEventsManager _liveEventsManager;

        /// <summary>
        /// Readers opened by OpenReader, keyed by the GUID handed to the client. An entry stays
        /// until CloseItemReader removes it, and every access locks this dictionary.
        /// </summary>
        private readonly Dictionary<Guid, EventsReaderWatchdog> _eventsReaders = new Dictionary<Guid, EventsReaderWatchdog>();

        public EventsService(ICoreManager coreManager)
        {
            if (coreManager == null)
            {
                throw new ArgumentNullException(nameof(coreManager));
            }
            // If any of the three managers cannot be resolved, the cause is only logged, and the
            // caller gets a LantariaServerException carrying the resource message without the
            // original exception inside it.
            try
            {
                _eventsManager = coreManager.GetManager<IEventsManager>();
                _storageManager = coreManager.GetManager<IStorageManager>();
                _liveEventsManager = coreManager.GetManager<ILiveEventsManager>();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw new LantariaServerException(Properties.Resources.EventsAgentConstructorLantariaServerException);
            }
        }

        #region Implementation of IEventsImplementation

        public void CancelRequest(CancelRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(CancelRequest)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }
                        // The lookup is done under the lock, but Cancel runs after the lock is
                        // released, so a slow cancel never blocks other requests from being added
                        // or removed.
                        EventAsyncRequest eventAsyncRequest;
                        lock (_asyncRequests)
                        {
                            // For an unknown id this logs a warning and leaves eventAsyncRequest
                            // null, so the null-conditional call below does nothing and the call
                            // returns normally.
                            if (!_asyncRequests.TryGetValue(request.RequestId, out eventAsyncRequest!))
                            {
                                _logger.Warning("TODO Handle requst id now existing");
                            }
                        }
                        eventAsyncRequest?.Cancel();
                    });
        }

        #region GetEvents

        public GetEventsCountReply GetEventsCount(GetEventsCountRequest request, CallContext callContext = default)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(GetEventsCount)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }
                    // The call's cancellation token is passed to the storage query, so a client
                    // that cancels can stop a long count.
                    return new GetEventsCountReply(
                        _storageManager.EventsAccess.CalculateEventsCount(
                            request.Filter,callContext.CancellationToken));
                });
        }

        public GetEventsReply GetEventsSync(GetEventsRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(GetEventsSync)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }

                    // Every matching item is read into memory and sent in a single reply; the
                    // using block disposes the reader whether reading finishes or throws.
                    using (var reader = _storageManager.EventsAccess.ExecuteReader(request.Filter))
                    {
                        var data = new List<ILantariaEventItem>();
                        while (reader.TryRead(out var values))
                        {
                            data.Add(values);
                        }
                        return new GetEventsReply(data);
                    }
                });
        }

        public IAsyncEnumerable<GetEventsAsyncReply> GetEventsAsync(
            GetEventsAsyncRequest request,
            CallContext context = default)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(GetEventsAsync)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }

                    // A capacity of 10 with FullMode Wait makes the writer wait once 10 replies
                    // are waiting to be sent, so a slow client slows the read instead of filling
                    // memory. SingleWriter and SingleReader promise the channel that only one side
                    // writes and one side reads.
                    var stream = Channel.CreateBounded<GetEventsAsyncReply>(
                        new BoundedChannelOptions(10)
                        {
                            FullMode = BoundedChannelFullMode.Wait,
                            SingleWriter = true,
                            SingleReader = true,
                            AllowSynchronousContinuations = true
                        });

                    // The request gets the channel together with the client's cancellation token
                    // and the filter. Only the enumerable made from the channel is returned here,
                    // so any writing to it happens inside EventAsyncRequest.
                    var eventRequest = new EventAsyncRequest(
                        request.RequestId,
                        stream,
                        context.CancellationToken,
                        _storageManager,
                        request.Filter);
                    // The handler is attached before the request is stored, so a request that
                    // finishes removes its own entry from _asyncRequests.
                    eventRequest.RequestFinished += OnEventAsyncRequestFinished;
                    lock (_asyncRequests)
                    {
                        // Dictionary.Add throws ArgumentException if a request with the same id is
                        // still registered.
                        _asyncRequests.Add(eventRequest.Id, eventRequest);
                    }

                    // The client reads the stream through this enumerable; its enumeration is tied
                    // to the same cancellation token that was given to the request.
                    return stream.AsAsyncEnumerable(context.CancellationToken);
                });
        }

        public OpenReaderReply OpenReader(OpenReaderRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(OpenReader)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }
                    // The server chooses a fresh GUID, so client-supplied ids can never collide;
                    // the client must send it back to TryReadEventItem and CloseItemReader.
                    var readerId = Guid.NewGuid();
                    lock (_eventsReaders)
                    {
                        _eventsReaders.Add(readerId, new EventsReaderWatchdog(_storageManager, request.Filter));
                    }
                    return new OpenReaderReply(readerId);
                });

        }

        public TryReadEventItemReply TryReadEventItem(TryReadEventItemRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(TryReadEventItem)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }
                    EventsReaderWatchdog eventsReader;
                    lock (_eventsReaders)
                    {
                        // An unknown or already closed reader id is answered with (false, null)
                        // instead of an error.
                        if (!_eventsReaders.TryGetValue(request.ReaderId, out eventsReader))
                        {
                            return new TryReadEventItemReply(false, null);
                        }
                    }

                    // Only the lookup holds the lock; the read itself runs outside it, so reads on
                    // different readers do not block one another. The reply carries TryRead's
                    // result along with the item it returned.
                    return new TryReadEventItemReply(eventsReader.TryRead(out var value), value);
                });
        }

        public void CloseItemReader(CloseItemReaderRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(CloseItemReader)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }
                    EventsReaderWatchdog eventsReader;
                    lock (_eventsReaders)
                    {
                        // This Remove overload takes the entry out and returns it in one step
                        // under the lock, so only one caller gets the reader back and disposes it;
                        // closing an unknown id does nothing.
                        if (!_eventsReaders.Remove(request.ReaderId, out eventsReader))
                        {
                            return;
                        }
                    }

                    eventsReader.Dispose();
                });
        }

        #endregion GetEvents

        #region LiveGroups

        public IAsyncEnumerable<LiveEventsReply> AddLiveGroup(AddLiveGroupRequest request, CallContext context = default)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(AddLiveGroup)}",
                () =>
                    {
                        // Only used to prefix the debug message below.
                        const string methodName = $"{nameof(EventsService)}.{nameof(AddLiveGroup)}";
                        ILiveEventsGroup liveEventsGroup;
                        // Creating the group, storing the wrapper and registering the disconnect
                        // callback all happen under one lock, so no other call sees the group
                        // before its wrapper is in _liveGroups.
                        lock (_liveGroups)
                        {
                            // TrySendLiveData becomes the group's delivery callback, so the events
                            // the manager matches for this group are sent back through the wrapper
                            // stored below.
                            liveEventsGroup = _liveEventsManager.CreateGroup(request.GroupId, TrySendLiveData);
                            _logger.Debug($"{methodName}: liveEventsGroup is crated, GroupId = {request.GroupId}");

                            // Also 10 slots, but with DropOldest: when 10 replies are waiting,
                            // writing an 11th throws away the oldest one, so live delivery never
                            // waits for a slow client and the client keeps the newest data.
                            var eventChannel = Channel.CreateBounded<LiveEventsReply>(
                                new BoundedChannelOptions(10)
                                {
                                    FullMode = BoundedChannelFullMode.DropOldest,
                                    SingleWriter = true,
                                    SingleReader = true,
                                    AllowSynchronousContinuations = true
                                });
                            var groupWrapper = new LiveDataGroupWrapper(liveEventsGroup, context, eventChannel, OnClientDisconnected);
                            // Stored under the id the manager gave the new group. A second
                            // AddLiveGroup with an id that is still in the dictionary makes Add
                            // throw ArgumentException after the group was already created.
                            _liveGroups.Add(liveEventsGroup.GroupId, groupWrapper);
                            // This runs after the wrapper is in the dictionary. A
                            // CancellationToken that is already cancelled runs the callback at
                            // once on this thread; the lock is re-entrant for that thread, so
                            // RemoveLiveGroup can still find and remove the group.
                            groupWrapper.RegisterClientDisconnected();
                                
                            return eventChannel.AsAsyncEnumerable(context.CancellationToken);
                        }
                    });
        }

        public void RemoveLiveGroup(RemoveLiveGroupRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(RemoveLiveGroup)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        // TryGetGroup may wait up to about three seconds for the id to appear; if
                        // it never does, the call returns without doing anything.
                        if (!TryGetGroup(request.GroupId, out var groupWrapper))
                        {
                            return;
                        }

                        // The group is stopped first, going through the public TryStopLiveGroup
                        // and therefore also through ExecuteServerMethodSafely; it is then taken
                        // out of the dictionary, so TrySendLiveData finds nothing and returns
                        // false from then on.
                        TryStopLiveGroup(new TryStopLiveGroupRequest(request.GroupId));

                        lock (_liveGroups)
                        {
                            _liveGroups.Remove(request.GroupId);
                        }

                        _logger.Debug($"RemoveLiveGroup, request.GroupId = {request.GroupId}");
                        // The group is then removed from the manager, and Dispose completes the
                        // client stream, which ends the client's enumeration.
                        _liveEventsManager.RemoveGroup(groupWrapper.LiveEventsGroup);
                        groupWrapper.Dispose();
                    });
        }

        public void ClearLiveGroups()
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(ClearLiveGroups)}",
                () =>
                    {
                        throw new NotSupportedException();
                    });
        }

        public ContainsLiveGroupReply ContainsLiveGroup(ContainsLiveGroupRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(ContainsLiveGroup)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }
                        lock (_liveGroups)
                        {
                            // A direct check that answers at once, without the up-to-three-second
                            // wait that TryGetGroup uses.
                            return new ContainsLiveGroupReply(_liveGroups.ContainsKey(request.GroupId));
                        }
                    });
        }

        public GetLiveGroupCountReply GetLiveGroupCount()
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(GetLiveGroupCount)}",
                () =>
                    {
                        lock (_liveGroups)
                        {
                            return new GetLiveGroupCountReply(_liveGroups.Count);
                        }
                    });
        }

        #endregion LiveGroups

        #region LiveConstraints

        public void AddLiveConstraints(AddLiveConstraintsRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(AddLiveConstraints)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);
                        // GetGroup throws InvalidOperationException if the group does not show up
                        // within about three seconds. Cast converts each element only when it is
                        // enumerated, so an element that is not an IEventFilterConstraint throws
                        // InvalidCastException inside AddConstraints.
                        groupWrapper.LiveEventsGroup.AddConstraints(request.Constraints.Cast<IEventFilterConstraint>());
                    });
        }

        public ContainsLiveConstraintReply ContainsLiveConstraint(ContainsLiveConstraintRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(ContainsLiveConstraint)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);
                        return new ContainsLiveConstraintReply(
                            groupWrapper.LiveEventsGroup.ContainsConstraint(request.Constraint));
                    });
        }

        public RemoveLiveConstraintsReply RemoveLiveConstraints(RemoveLiveConstraintsRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(RemoveLiveConstraints)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);
                        // The reply holds whatever RemoveConstraints returns; the constraints are
                        // cast the same way as in AddLiveConstraints.
                        return new RemoveLiveConstraintsReply(
                            groupWrapper.LiveEventsGroup.RemoveConstraints(
                                request.Constraints.Cast<IEventFilterConstraint>()));
                    });
        }

        public GetLiveConstraintsReply GetLiveConstraints(GetLiveConstraintsRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(GetLiveConstraints)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);
                        return new GetLiveConstraintsReply(groupWrapper.LiveEventsGroup.GetConstraints());
                    });
        }

        public void ClearLiveConstraints(ClearLiveConstraintsRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(ClearLiveConstraints)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }
                        var groupWrapper = GetGroup(request.GroupId);
                        // Only this group's constraints are cleared; its identifiers and its
                        // started state stay as they are.
                        groupWrapper.LiveEventsGroup.ClearConstraints();
                    });
        }

        #endregion LiveConstraints

        #region LiveIdentifiers

        public void AddLiveIdentifiers(AddLiveIdentifiersRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(AddLiveIdentifiers)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }
                        var groupWrapper = GetGroup(request.GroupId);
                        // The identifiers are handed to the group unchanged, and a missing group
                        // fails in GetGroup the same way as for constraints.
                        groupWrapper.LiveEventsGroup.AddIdentifiers(request.Identifiers);
                    });
        }

        public ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(ContainsLiveIdentifier)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }


                        var groupWrapper = GetGroup(request.GroupId);
                        return new ContainsLiveIdentifierReply(
                            groupWrapper.LiveEventsGroup.ContainsIdentifier(request.Identifier));
                    });
        }

        public void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(RemoveLiveIdentifiers)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);
                        groupWrapper.LiveEventsGroup.RemoveIdentifiers(request.Identifiers);
                    });
        }

        public void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(ClearLiveIdentifiers)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);
                        groupWrapper.LiveEventsGroup.ClearIdentifiers();
                    });
        }

        public GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(GetLiveIdentifiers)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }
                        var groupWrapper = GetGroup(request.GroupId);
                        return new GetLiveIdentifiersReply(groupWrapper.LiveEventsGroup.GetIdentifiers());
                    });
        }

        #endregion LiveIdentifiers

        #region StartStopGroups

        public void StartLiveGroup(StartLiveGroupRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(StartLiveGroup)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);

                        // Starting is only allowed from the stopped state: a group that is already
                        // active makes the call throw InvalidOperationException rather than start
                        // again.
                        if (groupWrapper.Started)
                        {
                            _logger.Error("Live group is already started for GroupId = {GroupId}", request.GroupId);
                            throw new InvalidOperationException($"Live group is already started for GroupId = {request.GroupId}");
                        }

                        try
                        {
                            groupWrapper.Start();
                        }
                        catch (Exception e)
                        {
                            // throw; rethrows the same exception with its stack trace after
                            // logging it.
                            _logger.Error(e, $"Starting Live Data Group fails");
                            throw;
                        }
                    });
        }

        public void StartLiveGroupWithDepthInPast(StartLiveGroupWithDepthInPastRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(StartLiveGroupWithDepthInPast)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        var groupWrapper = GetGroup(request.GroupId);

                        if (groupWrapper.Started)
                        {
                            _logger.Error("Live group is already started for GroupId = {GroupId}", request.GroupId);
                            throw new InvalidOperationException($"Live group is already started for GroupId = {request.GroupId}");
                        }

                        try
                        {
                            // The same as StartLiveGroup, except that the group starts with the
                            // client's DepthInPast TimeSpan.
                            groupWrapper.Start(depthInPast: request.DepthInPast);
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e, $"Starting Live Data Group with DepthInPast fails");
                            throw;
                        }
                    });
        }

        public TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request)
        {
            return ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(TryStopLiveGroup)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        // Returns true only when the group is found and is currently active. A
                        // missing group returns false, but only after TryGetGroup has waited about
                        // three seconds; a group that is already stopped returns false at once.
                        if (TryGetGroup(request.GroupId, out var groupWrapper) &&
                            groupWrapper.Started)
                        {
                            _logger.Debug($"TryStopLiveGroup, ManagementLiveController.Id = {request.GroupId}");
                            groupWrapper.Stop();
                            return new TryStopLiveGroupReply(true);
                        }
                        return new TryStopLiveGroupReply(false);
                    });
        }
        #endregion StartStopGroups

        #region AddUpdateDeleteEvents

        public void CreateUserEvent(CreateUserEventRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(CreateUserEvent)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        // Holds the shared lock so this call waits for any running update or
                        // delete from this service to finish.
                        lock (_eventManagerUpdateDeleteLocker)
                        {
                            _eventsManager.CreateUserEvent(request.EventItem);
                        }
                    });
        }
        
        public void UpdateEventItems(UpdateEventItemsRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(UpdateEventItems)}",
                () =>
                    {
                        if (request == null)
                        {
                            throw new ArgumentNullException(nameof(request));
                        }

                        // An empty list returns right away without taking the lock or calling the
                        // manager.
                        if (!request.EventItems.Any())
                        {
                            return;
                        }

                        lock (_eventManagerUpdateDeleteLocker)
                        {
                            _eventsManager.UpdateEventItems(request.EventItems);
                        }
                    });
        }

        public void DeleteEventItems(DeleteEventItemsRequest request)
        {
            ExecuteServerMethodSafely(
                $"{ServiceName}::{nameof(DeleteEventItems)}",
                () =>
                {
                    if (request == null)
                    {
                        throw new ArgumentNullException(nameof(request));
                    }

                    // As with updates, an empty list is a no-op and the lock is not taken.
                    if (!request.EventItems.Any())
                    {
                        return;
                    }

                    lock (_eventManagerUpdateDeleteLocker)
                    {
                        _eventsManager.DeleteEventItems(request.EventItems);
                    }
                });
        }

        #endregion AddUpdateDeleteEvents

        #endregion Implementation of IEventsImplementation

        /// <inheritdoc />
        public override void Dispose()
        {
            // Base cleanup runs first. Any exception that reaches this point from ClearLiveGroups
            // is logged, so Dispose itself does not throw because of it.
            base.Dispose();
            _logger.Debug($"EventsImplementation::Dispose");
            try
            {
                ClearLiveGroups();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Called when a streamed request raises RequestFinished. The handler is detached and the
        /// entry removed under the same lock used for adding, so the finished request is no longer
        /// held by this service.
        /// </summary>
        private void OnEventAsyncRequestFinished(EventAsyncRequest request, EventArgs args)
        {
            lock (_asyncRequests)
            {
                request.RequestFinished -= OnEventAsyncRequestFinished;
                _asyncRequests.Remove(request.Id);
            }
        }

        /// <summary>
        /// Same lookup as TryGetGroup, so this can also wait about three seconds before throwing
        /// InvalidOperationException for an unknown id.
        /// </summary>
        private LiveDataGroupWrapper GetGroup(Guid groupId)
        {
            if (TryGetGroup(groupId, out var groupWrapper))
            {
                return groupWrapper;
            }
            throw new InvalidOperationException($"Group for groupId = {groupId} does not exist");
        }

        /// <summary>
        /// Polls for the group instead of failing on the first miss, which covers a call that
        /// arrives just before AddLiveGroup has stored its group. The sleep happens outside the
        /// lock, so AddLiveGroup can add the entry in the meantime. Example: an id that never
        /// appears is checked about 30 times, once every 100 ms, and false comes back after roughly
        /// three seconds. An id that is already present returns true on the first check with no
        /// sleep.
        /// </summary>
        private bool TryGetGroup(Guid groupId, out LiveDataGroupWrapper liveDataGroupWrapper)
        {
            var deadline = DateTime.UtcNow + TimeSpan.FromSeconds(3);
            do
            {
                lock (_liveGroups)
                {
                    if (_liveGroups.TryGetValue(groupId, out liveDataGroupWrapper))
                    {
                        return true;
                    }
                }
                Thread.Sleep(100);
            }
            while (DateTime.UtcNow < deadline);

            return false;
        }

        /// <summary>
        /// Called by the live events manager when it has items for a group. False means the group
        /// is no longer registered, for example after RemoveLiveGroup. The wrapper is looked up
        /// under the lock but TrySendLiveEvents runs outside it, so a slow send does not block
        /// other group operations.
        /// </summary>
        private bool TrySendLiveData(ILiveEventsGroup group, IEnumerable<EventItemNotification> items)
        {
            LiveDataGroupWrapper liveDataGroupWrapper;
            lock (_liveGroups)
            {
                if (!_liveGroups.TryGetValue(group.GroupId, out liveDataGroupWrapper))
                {
                    return false;
                }
            }

            return liveDataGroupWrapper.TrySendLiveEvents(items);
        }

        /// <summary>
        /// Runs when a client's call is cancelled, and tears the group down through the same
        /// RemoveLiveGroup path that an explicit client request uses.
        /// </summary>
        private void OnClientDisconnected(LiveDataGroupWrapper groupWrapper)
        {
            RemoveLiveGroup(new RemoveLiveGroupRequest(groupWrapper.LiveEventsGroup.GroupId));
        }

        private partial class LiveDataGroupWrapper : IDisposable
        {
            /// <summary>
            /// Ties one live events group to the client call that opened it and to that call's
            /// output channel. It also turns cancellation of the call into a callback, and on
            /// Dispose it stops the group and completes the stream.
            /// </summary>
            private readonly Action<LiveDataGroupWrapper> _onClientDisconnected;
            private Channel<LiveEventsReply> _streamChannel;
            private readonly CallContext _callContext;
            private CancellationTokenRegistration _cancellationRegistration;
            private bool _clientDoNotFollow = false;

            public ILiveEventsGroup LiveEventsGroup { get; private set; }
            /// <summary>
            /// Reads the group's Active flag, so this reflects the group's real state rather than a
            /// flag stored in the wrapper.
            /// </summary>
            public bool Started => LiveEventsGroup.Active;

            public LiveDataGroupWrapper(
                ILiveEventsGroup liveEventsGroup,
                CallContext callContext,
                Channel<LiveEventsReply> streamChannel,
                Action<LiveDataGroupWrapper> onClientDisconnected)
            {
                LiveEventsGroup = liveEventsGroup ?? throw new ArgumentNullException(nameof(liveEventsGroup));
                _onClientDisconnected = onClientDisconnected ?? throw new ArgumentNullException(nameof(onClientDisconnected));
                _callContext = callContext;
                _streamChannel = streamChannel ?? throw new ArgumentNullException(nameof(streamChannel));
            }

            public void RegisterClientDisconnected()
            {
                // The registration is kept so Dispose can detach the callback; if the token is
                // already cancelled, the callback runs right here during registration.
                _cancellationRegistration = _callContext.CancellationToken.Register(OnClientDisconnected);
            }

            public void Start()
            {
                // The null-conditional call makes Start, and the Stop below, do nothing once
                // Dispose has set LiveEventsGroup to null.
                LiveEventsGroup?.Start();
            }

            public void Start(TimeSpan depthInPast)
            {
                LiveEventsGroup?.Start(depthInPast);
            }

            public void Stop()
            {
                LiveEventsGroup?.Stop();
            }

            public void Dispose()
            {
                // The registration is detached first, so cancelling the call after this point no
                // longer triggers another removal.
                _cancellationRegistration.Dispose();
                try
                {
                    // Stop errors are only logged, and the finally block clears the reference
                    // either way, so the channel below is still completed.
                    LiveEventsGroup.Stop();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
                finally
                {
                    LiveEventsGroup = null;
                }

                try
                {
                    // Completing the writer ends the client's enumeration once it has read any
                    // buffered replies; setting the field to null afterwards makes a second
                    // Dispose skip this step.
                    _streamChannel?.Writer.Complete();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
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
                    // Exceptions from the removal are logged here so they do not escape the
                    // cancellation callback.
                    _onClientDisconnected(this);
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
        }
    }
}
