/*
 * Declares the code-first gRPC service contract for reading state items and managing live groups
 * and identifiers, marked with the WCF-style ServiceContract and OperationContract attributes.
 * Most operations take one request message and return a reply message or nothing. The two
 * IAsyncEnumerable operations stream replies to the caller, and their CallContext parameter
 * carries per-call options such as cancellation. Because the interface extends IDisposable,
 * implementations must be disposable.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Communication.Declarations;

using s = ch.AlraBex.Lantaria.Server.Communication.Common.Services;
using ProtoBuf;
using ProtoBuf.Grpc;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
    /// <summary>
    /// Only members marked with OperationContract are exposed as remote methods of this contract.
    /// </summary>
    [ServiceContract]
    public interface IStatesService : IService, IDisposable
    {
        /// <summary>
        /// Get count of all states to read
        /// </summary>
        [OperationContract]
        GetStatesCountReply GetStatesCount(GetStatesCountRequest request, CallContext context = new CallContext());

        /// <summary>
        /// Unlike GetStatesCount, this operation takes no CallContext, so the caller cannot pass
        /// per-call options with it.
        /// </summary>
        [OperationContract]
        HasStatesReply HasStates(HasStatesRequest request);

        /// <summary>
        /// Get all states selected by the filter
        /// </summary>
        [OperationContract]
        IAsyncEnumerable<GetStatesAsyncReply> GetStatesAsync(GetStatesAsyncRequest request, CallContext context = new CallContext());

        /// <summary>
        /// A void operation returns no reply payload, so the caller cannot confirm from the result
        /// whether anything was cancelled.
        /// </summary>
        [OperationContract]
        void CancelRequest(CancelRequest request);

        #region Read states async, synchronously, blocking

        /// <summary>
        /// Get one state item per call
        /// </summary>
        [OperationContract]
        GetStatesReply? GetStatesSync(GetStatesRequest request);

        [OperationContract]
        OpenReaderReply OpenReader(OpenReaderRequest request);

        [OperationContract]
        TryReadStateItemReply TryReadStateItem(TryReadStateItemRequest request);

        [OperationContract]
        void CloseItemReader(CloseItemReaderRequest request);

        #endregion

        #region Live data

        /// <summary>
        /// Each LiveStatesReply is streamed as it is produced. A default CallContext is the same
        /// value as the new CallContext() used above.
        /// </summary>
        [OperationContract]
        IAsyncEnumerable<LiveStatesReply> AddLiveGroup(AddLiveGroupRequest request, CallContext callContext = default);

        [OperationContract]
        void RemoveLiveGroup(RemoveLiveGroupRequest request);

        /// <summary>
        /// ClearLiveGroups and GetLiveGroupCount take no request message, unlike every other
        /// operation here.
        /// </summary>
        [OperationContract]
        void ClearLiveGroups();

        [OperationContract]
        ContainsLiveGroupReply ContainsLiveGroup(ContainsLiveGroupRequest request);

        [OperationContract]
        GetLiveGroupCountReply GetLiveGroupCount();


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

        [OperationContract]
        TryStopLiveGroupReply TryStopLiveGroup(TryStopLiveGroupRequest request);

        #endregion
    }



}
