/*
 * Declares the live-data contract. AddGroup opens a stream of live data for a group, and the
 * remaining calls manage groups and their identifiers, change update rate and asynchronous mode,
 * and start or try to stop a group.
 */
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData
{
    [ServiceContract]
    public interface ILiveDataService : IService
    {
        /// <summary>
        /// Returns an async stream, so values keep arriving for as long as the caller reads it; the
        /// optional CallContext carries per-call data such as cancellation.
        /// </summary>
        [OperationContract]
        IAsyncEnumerable<LiveDataReply> AddGroup(AddGroupRequest request, CallContext callContext = default);

        [OperationContract]
        void RemoveGroup(RemoveGroupRequest request);

        [OperationContract]
        void Clear();

        [OperationContract]
        ContainsGroupReply ContainsGroup(ContainsGroupRequest request);

        [OperationContract]
        GetLiveGroupCountReply GetLiveGroupCount();

        /// <summary>
        /// The identifier calls add, test, remove, clear and list the identifiers that a group
        /// covers.
        /// </summary>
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

        /// <summary>
        /// Settings changes are fire-and-forget calls; they return nothing, so callers learn of
        /// failure only through the call itself failing.
        /// </summary>
        [OperationContract]
        void ChangeUpdateRate(ChangeUpdateRateRequest request);

        [OperationContract]
        void ChangeAsynchronousMode(ChangeAsynchronousModeRequest request);

        [OperationContract]
        void StartLiveGroup(StartLiveGroupRequest request);

        [OperationContract]
        TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request);
    }
}
