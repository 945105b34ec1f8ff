/*
 * A client-side proxy for the events service. Most members pass their request straight to the
 * remote IEventsService through the inherited ExecuteRemoteMethodSafely wrapper. These cover event
 * queries, item readers, live groups, constraints, identifiers and user events. The proxy also
 * keeps a local list of live group ids: AddLiveGroup adds to it, and RemoveLiveGroup and
 * ClearLiveGroups take from it. GetLiveGroupCount is answered from that list with no remote call.
 * Every access to the list locks the list object itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies
{
    /// <summary>
    /// The proxy implements IEventsService itself, so callers can hold it wherever the service
    /// interface is expected.
    /// </summary>
    public class EventsServiceProxy : 
        ServiceProxy<IEventsService>, IEventsService
    {
        /// <summary>
        /// Ids of live groups added through this instance. List.Add does not check for duplicates,
        /// so the same id added twice is stored twice.
        /// </summary>
        private readonly List<System.Guid> _liveGroups = new List<System.Guid>();

        public EventsServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken)
            : base(serviceConnection, cancellationToken)
        { }

        /// <summary>
        /// Static and shared by all instances. Only ClearLiveGroups writes to it, once for each
        /// group whose removal failed.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger($"{nameof(EventsServiceProxy)}");

        /// <inheritdoc/>
        public void CancelRequest(CancelRequest request)
        {
            ExecuteRemoteMethodSafely(s => s.CancelRequest(request));
        }

        /// <inheritdoc/>
        public GetEventsCountReply GetEventsCount(GetEventsCountRequest request, ProtoBuf.Grpc.CallContext callContext = default)
        {
            return ExecuteRemoteMethodSafely(s => s.GetEventsCount(request, callContext));
        }

        /// <inheritdoc/>
        public GetEventsReply GetEventsSync(GetEventsRequest request)
        {
            return ExecuteRemoteMethodSafely(s => s.GetEventsSync(request));
        }

        /// <inheritdoc/>
        public IAsyncEnumerable<GetEventsAsyncReply> GetEventsAsync(GetEventsAsyncRequest request, ProtoBuf.Grpc.CallContext context = default)
        {
            // The remote stream is returned as is. The caller enumerates it later, outside this
            // method.
            return ExecuteRemoteMethodSafely(s => s.GetEventsAsync(request, context));
        }

        /// <inheritdoc/>
        public OpenReaderReply OpenReader(OpenReaderRequest request)
        {
            // Reader calls are pure pass-through. This class holds no reader state between
            // OpenReader, TryReadEventItem and CloseItemReader.
            return ExecuteRemoteMethodSafely(s => s.OpenReader(request));
        }

        /// <inheritdoc/>
        public TryReadEventItemReply TryReadEventItem(TryReadEventItemRequest request)
        {
            return ExecuteRemoteMethodSafely(s => s.TryReadEventItem(request));
        }

        /// <inheritdoc/>
        public void CloseItemReader(CloseItemReaderRequest request)
        {
            ExecuteRemoteMethodSafely(s => s.CloseItemReader(request));
        }

        /// <inheritdoc/>
        public IAsyncEnumerable<LiveEventsReply> AddLiveGroup(AddLiveGroupRequest request, ProtoBuf.Grpc.CallContext context = default)
        {
            return ExecuteRemoteMethodSafely(
                r =>
                {
                    // The remote call comes first, so if it throws, the Add below never runs and
                    // the group is not tracked. It is recorded once the stream object is returned,
                    // whether or not anyone enumerates it.
                    var result = r.AddLiveGroup(request, context);

                    lock (_liveGroups)
                    {
                        _liveGroups.Add(request.GroupId);
                    }

                    return result;
                });
        }

        /// <inheritdoc/>
        public void RemoveLiveGroup(RemoveLiveGroupRequest request)
        {
            // The local entry is removed before the remote call, so it stays removed even if that
            // call then fails. List.Remove drops only the first match. For example, group G added
            // twice and removed once still counts as 1.
            lock (_liveGroups)
            {
                _liveGroups.Remove(request.GroupId);
            }

            ExecuteRemoteMethodSafely(r => r.RemoveLiveGroup(request));
        }

        /// <inheritdoc/>
        public void ClearLiveGroups()
        {
            ExecuteRemoteMethodSafely(
                s =>
                {
                    // The lock is held for the whole loop of remote calls, so AddLiveGroup,
                    // RemoveLiveGroup and GetLiveGroupCount on other threads wait until every
                    // removal has finished.
                    lock (_liveGroups)
                    {
                        foreach (var groupId in _liveGroups)
                        {
                            try
                            {
                                // A failing removal is logged and the loop goes on to the next id,
                                // so one bad group does not stop the rest.
                                s.RemoveLiveGroup(new RemoveLiveGroupRequest(groupId));
                            }
                            catch (System.Exception e)
                            {
                                _logger.Error(e, "Failed to clear live group {GroupId}", groupId);
                            }
                        }

                        // Clearing happens only after the loop, because changing the list while
                        // foreach enumerates it would throw. Ids whose remote removal failed are
                        // dropped from tracking too.
                        _liveGroups.Clear();
                    }
                });
        }

        /// <inheritdoc/>
        public ContainsLiveGroupReply ContainsLiveGroup(ContainsLiveGroupRequest request)
        {
            // This asks the remote side, not the local list. After a failed remote removal, it can
            // therefore disagree with GetLiveGroupCount.
            return ExecuteRemoteMethodSafely(r => r.ContainsLiveGroup(request));
        }

        /// <inheritdoc/>
        public GetLiveGroupCountReply GetLiveGroupCount()
        {
            // implemented on the client side because the live groups are stored on the client side
            lock (_liveGroups)
            {
                // This counts local entries, duplicates included. It only reflects groups added
                // and removed through this instance.
                return new GetLiveGroupCountReply(_liveGroups.Count);
            }
        }

        /// <inheritdoc/>
        public void AddLiveConstraints(AddLiveConstraintsRequest request)
        {
            ExecuteRemoteMethodSafely(s => s.AddLiveConstraints(request));
        }

        /// <inheritdoc/>
        public ContainsLiveConstraintReply ContainsLiveConstraint(ContainsLiveConstraintRequest request)
        {
            return ExecuteRemoteMethodSafely(r => r.ContainsLiveConstraint(request));
        }

        /// <inheritdoc/>
        public RemoveLiveConstraintsReply RemoveLiveConstraints(RemoveLiveConstraintsRequest request)
        {
            return ExecuteRemoteMethodSafely(r => r.RemoveLiveConstraints(request));
        }

        /// <inheritdoc/>
        public GetLiveConstraintsReply GetLiveConstraints(GetLiveConstraintsRequest request)
        {
            return ExecuteRemoteMethodSafely(r => r.GetLiveConstraints(request));
        }

        /// <inheritdoc/>
        public void ClearLiveConstraints(ClearLiveConstraintsRequest request)
        {
            ExecuteRemoteMethodSafely(r => r.ClearLiveConstraints(request));
        }

        /// <inheritdoc/>
        public void AddLiveIdentifiers(AddLiveIdentifiersRequest request)
        {
            // An empty identifier collection skips the remote call entirely. A null one throws
            // from Any before anything is sent.
            if (request.Identifiers.Any())
            {
                ExecuteRemoteMethodSafely(r => r.AddLiveIdentifiers(request));
            }
        }

        /// <inheritdoc/>
        public ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request)
        {
            return ExecuteRemoteMethodSafely(r => r.ContainsLiveIdentifier(request));
        }

        /// <inheritdoc/>
        public void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request)
        {
            // The same guard as in AddLiveIdentifiers: nothing is sent when there are no
            // identifiers.
            if (request.Identifiers.Any())
            {
                ExecuteRemoteMethodSafely(r => r.RemoveLiveIdentifiers(request));
            }
        }

        /// <inheritdoc/>
        public void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request)
        {
            ExecuteRemoteMethodSafely(r => r.ClearLiveIdentifiers(request));
        }

        /// <inheritdoc/>
        public GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request)
        {
            return ExecuteRemoteMethodSafely(r => r.GetLiveIdentifiers(request));
        }

        /// <inheritdoc/>
        public void StartLiveGroup(StartLiveGroupRequest request)
        {
            // Starting, stopping and the constraint calls leave the local group list untouched.
            // Only add, remove and clear change it.
            ExecuteRemoteMethodSafely(r => r.StartLiveGroup(request));
        }

        /// <inheritdoc/>
        public void StartLiveGroupWithDepthInPast(StartLiveGroupWithDepthInPastRequest request)
        {
            ExecuteRemoteMethodSafely(r => r.StartLiveGroupWithDepthInPast(request));
        }

        /// <inheritdoc/>
        public TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request)
        {
            return ExecuteRemoteMethodSafely(r => r.TryStopLiveGroup(request));
        }

        /// <inheritdoc/>
        public void CreateUserEvent(CreateUserEventRequest request)
        {
            // User event creation and item updates and deletions are plain pass-through calls with
            // no local state.
            ExecuteRemoteMethodSafely(r => r.CreateUserEvent(request));
        }

        /// <inheritdoc/>
        public void UpdateEventItems(UpdateEventItemsRequest request)
        {
            ExecuteRemoteMethodSafely(r => r.UpdateEventItems(request));
        }

        /// <inheritdoc/>
        public void DeleteEventItems(DeleteEventItemsRequest request)
        {
            ExecuteRemoteMethodSafely(r => r.DeleteEventItems(request));
        }
    }
}
