/*
 * Declares the server-management contract. Calls read server start time, status and start file
 * name, and get or set reference clock, technical log and time zone settings. Loaded components
 * can be listed, checked, started and stopped. Two streams carry technical log messages and
 * component state changes, each ended by an Unsubscribe call with the same
 * SubscriptionsIdentifier.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
    [ServiceContract]
    public interface IServerManagementService : IService
    {
        [OperationContract]
        GetServerStartTimeReply GetServerStartTime();

        [OperationContract]
        GetServerStatusReply GetServerStatus();

        [OperationContract]
        GetStartFileNameReply GetStartFileName();

        /// <summary>
        /// Each settings area has a Get/Set pair: reference clock, technical log and current time
        /// zone.
        /// </summary>
        [OperationContract]
        GetReferenceClockSettingsReply GetReferenceClockSettings();

        [OperationContract]
        void SetReferenceClockSettings(SetReferenceClockSettingsRequest request);

        [OperationContract]
        GetTechnicalLogSettingsReply GetTechnicalLogSettings();

        [OperationContract]
        void SetTechnicalLogSettings(SetTechnicalLogSettingsRequest request);

        [OperationContract]
        GetCurrentTimeZoneInfoSettingsReply GetCurrentTimeZoneInfoSettings();

        [OperationContract]
        void SetCurrentTimeZoneInfoSettings(SetCurrentTimeZoneInfoSettingsRequest request);

        [OperationContract]
        GetLoadedComponentsReply GetLoadedComponents();

        /// <summary>
        /// Returns through its reply whether a component's state may be changed, which a caller can
        /// check before StartComponent or StopComponent.
        /// </summary>
        [OperationContract]
        CanModifyComponentStateReply CanModifyComponentState(CanModifyComponentStateRequest request);

        [OperationContract]
        GetComponentStateReply GetComponentState(GetComponentStateRequest request);

        [OperationContract]
        void StartComponent(StartComponentRequest request);

        [OperationContract]
        void StopComponent(StopComponentRequest request);

        /// <summary>
        /// StartReceiveTechnicalLogMessage and StopReceiveTechnicalLogMessage take no arguments and
        /// are separate from the subscription stream below.
        /// </summary>
        [OperationContract]
        void StartReceiveTechnicalLogMessage();

        [OperationContract]
        void StopReceiveTechnicalLogMessage();

        /// <summary>
        /// Opens the stream of technical log messages; the optional CallContext carries per-call
        /// data such as cancellation.
        /// </summary>
        [OperationContract]
        IAsyncEnumerable<TechnicalLogMessageNotification> SubscribeToTechnicalLogMessages(SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromTechnicalLogMessages(SubscriptionsIdentifier subscriptionsIdentifier);

        [OperationContract]
        IAsyncEnumerable<ServerComponentStateChangeNotification> SubscribeToServerComponentStateChanges(
            SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromServerComponentStateChanges(SubscriptionsIdentifier subscriptionsIdentifier);
    }
}
