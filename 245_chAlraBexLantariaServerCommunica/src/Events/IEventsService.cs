/*
 * Declares the events contract, which has three ways to read stored events. Callers can get them
 * in one synchronous reply, as an async stream, or through an open, read, close reader sequence;
 * counting and cancelling requests are separate calls. Live groups deliver events as a stream
 * opened by AddLiveGroup. They are shaped by constraints and identifiers, then started, optionally
 * with a depth in the past, and stopped. User events can also be created, updated and deleted.
 */
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
    [ServiceContract]
    public interface IEventsService : IService
    {
        [OperationContract]
        void CancelRequest(CancelRequest request);

        /// <summary>
        /// Takes an optional CallContext, so the count call can carry per-call data such as
        /// cancellation.
        /// </summary>
        [OperationContract]
        GetEventsCountReply GetEventsCount(GetEventsCountRequest request, CallContext context = default);

        /// <summary>
        /// Synchronous counterpart of GetEventsAsync: all results come back in one reply instead of
        /// a stream.
        /// </summary>
        [OperationContract]
        GetEventsReply GetEventsSync(GetEventsRequest request);

        [OperationContract]
        IAsyncEnumerable<GetEventsAsyncReply> GetEventsAsync(GetEventsAsyncRequest request, CallContext context = default);

        /// <summary>
        /// First step of the reader sequence: the reply from OpenReader is what TryReadEventItem is
        /// then called against, and CloseItemReader ends it.
        /// </summary>
        [OperationContract]
        OpenReaderReply OpenReader(OpenReaderRequest request);

        /// <summary>
        /// The Try form means a call may yield no item, so callers check the reply rather than
        /// assume an item came back.
        /// </summary>
        [OperationContract]
        TryReadEventItemReply TryReadEventItem(TryReadEventItemRequest request);

        [OperationContract]
        void CloseItemReader(CloseItemReaderRequest request);

        // Live data
        [OperationContract]
        IAsyncEnumerable<LiveEventsReply> AddLiveGroup(AddLiveGroupRequest request, CallContext context = default);

        /// <summary>
        /// Removes a group added through AddLiveGroup; ClearLiveGroups removes all groups at once.
        /// </summary>
        [OperationContract]
        void RemoveLiveGroup(RemoveLiveGroupRequest request);

        [OperationContract]
        void ClearLiveGroups();

        [OperationContract]
        ContainsLiveGroupReply ContainsLiveGroup(ContainsLiveGroupRequest request);

        [OperationContract]
        GetLiveGroupCountReply GetLiveGroupCount();

        void AddLiveConstraints(AddLiveConstraintsRequest request);

        [OperationContract]
        ContainsLiveConstraintReply ContainsLiveConstraint(ContainsLiveConstraintRequest request);

        RemoveLiveConstraintsReply RemoveLiveConstraints(RemoveLiveConstraintsRequest request);

        [OperationContract]
        GetLiveConstraintsReply GetLiveConstraints(GetLiveConstraintsRequest request);

        [OperationContract]
        void ClearLiveConstraints(ClearLiveConstraintsRequest request);

        [OperationContract]
        void AddLiveIdentifiers(AddLiveIdentifiersRequest request);

        [OperationContract]
        ContainsLiveIdentifierReply ContainsLiveIdentifier(ContainsLiveIdentifierRequest request);

        [OperationContract]
        void RemoveLiveIdentifiers(RemoveLiveIdentifiersRequest request);

        [OperationContract]
        void ClearLiveIdentifiers(ClearLiveIdentifiersRequest request);

        [OperationContract]
        GetLiveIdentifiersReply GetLiveIdentifiers(GetLiveIdentifiersRequest request);

        [OperationContract]
        void StartLiveGroup(StartLiveGroupRequest request);

        /// <summary>
        /// Variant of StartLiveGroup whose request also carries how far into the past delivery
        /// begins.
        /// </summary>
        [OperationContract]
        void StartLiveGroupWithDepthInPast(StartLiveGroupWithDepthInPastRequest request);

        /// <summary>
        /// Reports through its reply whether the stop took effect, rather than throwing or
        /// returning nothing.
        /// </summary>
        [OperationContract]
        TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request);

        [OperationContract]
        void CreateUserEvent(CreateUserEventRequest request);

        [OperationContract]
        void UpdateEventItems(UpdateEventItemsRequest request);

        [OperationContract]
        void DeleteEventItems(DeleteEventItemsRequest request);
    }
}
