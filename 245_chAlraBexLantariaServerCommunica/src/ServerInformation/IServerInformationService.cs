/*
 * Declares the server-information contract, which derives from IMainService rather than IService
 * like the other contracts. Calls report versions, which data kinds the server supports, time
 * zone, instance name and configuration identifier. Connect and Disconnect take a CallContext. Two
 * streams report time zone changes and server restarts, each paired with an Unsubscribe call that
 * takes the same SubscriptionsIdentifier.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
    [ServiceContract]
    public interface IServerInformationService : IMainService
    {
        [OperationContract]
        GetInformalVersionReply GetInformalVersion();

        [OperationContract]
        GetInterfaceVersionReply GetInterfaceVersion();

        [OperationContract]
        GetLiveDataSupportReply GetLiveDataSupport();

        [OperationContract]
        GetHistoricalDataSupportReply GetHistoricalDataSupport();

        [OperationContract]
        GetStaticDataSupportReply GetStaticDataSupport();

        [OperationContract]
        GetDynamicDataSupportReply GetDynamicDataSupport();

        /// <summary>
        /// Both Connect and Disconnect take an optional CallContext, so the server side can see
        /// per-call data for the caller that connects or leaves.
        /// </summary>
        [OperationContract]
        void Connect(ConnectRequest request, CallContext callContext = default);

        [OperationContract]
        void Disconnect(CallContext callContext = default);

        /// <summary>
        /// Answers through its reply whether the client described in the request is authorized,
        /// rather than by throwing.
        /// </summary>
        [OperationContract]
        IsAuthorizedClientReply IsAuthorizedClient(IsAuthorizedClientRequest request);

        [OperationContract]
        GetTimeZoneInfoReply GetTimeZoneInfo();

        [OperationContract]
        GetConfigurationIdentifierReply GetConfigurationIdentifier();

        /// <summary>
        /// Setter matching GetConfigurationIdentifier; it returns nothing.
        /// </summary>
        [OperationContract]
        void SetConfigurationIdentifier(SetConfigurationIdentifierRequest request);

        [OperationContract]
        GetInstanceNameReply GetInstanceName();

        // Streaming
        [OperationContract]
        IAsyncEnumerable<ServerTimezoneInfoChangeNotification> SubscribeToServerTimezoneInfoChanges(
            SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromServerTimezoneInfoChanges(SubscriptionsIdentifier subscriptionsIdentifier);

        /// <summary>
        /// Opens a stream of restart notifications; UnsubscribeFromServerRestart with the same
        /// identifier ends it.
        /// </summary>
        [OperationContract]
        IAsyncEnumerable<ServerRestartNotification> SubscribeToServerRestart(
            SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromServerRestart(SubscriptionsIdentifier subscriptionsIdentifier);
    }
}
