/*
 * Implements the server management interface on the client by forwarding each member to the member
 * of the same name on a service instance, always through the base class helper
 * ExecuteRemoteMethodSafely. Each call passes the member name as a string label and a lambda that
 * receives the service and makes the call. The proxy keeps no state of its own; the connection and
 * cancellation token go to the base class at construction. The members fall into read queries that
 * return reply objects, setters and component commands that return nothing, and subscribe and
 * unsubscribe pairs for technical log messages and component state changes.
 */
using System.Collections.Generic;
using System.Threading;

using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement;

using ProtoBuf.Grpc;


namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies
{
    /// <summary>
    /// Client-side proxy for the ServerManagementService.
    /// This proxy implements the IServerManagementService interface and handles
    /// the communication with the LANTARIA server for server management operations.
    /// </summary>
    public class ServerManagementServiceProxy : ServiceProxy<IServerManagementService>, IServerManagementService
    {
        /// <summary>
        /// Both arguments go unchanged to the base class constructor, and the proxy declares no
        /// fields of its own, so every call below depends on the connection and token held there.
        /// </summary>
        public ServerManagementServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken)
            : base(serviceConnection, cancellationToken)
        {
        }

        public GetServerStartTimeReply GetServerStartTime()
        {
            // nameof gives the string "GetServerStartTime", so renaming this method also changes
            // the label handed to the helper; the reply the lambda produces is returned to the
            // caller as the helper gives it back.
            return ExecuteRemoteMethodSafely(nameof(GetServerStartTime), service => service.GetServerStartTime());
        }

        public GetServerStatusReply GetServerStatus()
        {
            return ExecuteRemoteMethodSafely(nameof(GetServerStatus), service => service.GetServerStatus());
        }

        public GetStartFileNameReply GetStartFileName()
        {
            return ExecuteRemoteMethodSafely(nameof(GetStartFileName), service => service.GetStartFileName());
        }

        public GetReferenceClockSettingsReply GetReferenceClockSettings()
        {
            return ExecuteRemoteMethodSafely(nameof(GetReferenceClockSettings), service => service.GetReferenceClockSettings());
        }

        public void SetReferenceClockSettings(SetReferenceClockSettingsRequest request)
        {
            // No reply reaches the caller here; the lambda captures the request object and passes
            // it through untouched.
            ExecuteRemoteMethodSafely(nameof(SetReferenceClockSettings), service => service.SetReferenceClockSettings(request));
        }

        public GetTechnicalLogSettingsReply GetTechnicalLogSettings()
        {
            return ExecuteRemoteMethodSafely(nameof(GetTechnicalLogSettings), service => service.GetTechnicalLogSettings());
        }

        public void SetTechnicalLogSettings(SetTechnicalLogSettingsRequest request)
        {
            // Same pattern as the other setters: the request is forwarded as received, and the
            // proxy does no validation of its own.
            ExecuteRemoteMethodSafely(nameof(SetTechnicalLogSettings), service => service.SetTechnicalLogSettings(request));
        }

        public GetCurrentTimeZoneInfoSettingsReply GetCurrentTimeZoneInfoSettings()
        {
            return ExecuteRemoteMethodSafely(nameof(GetCurrentTimeZoneInfoSettings), service => service.GetCurrentTimeZoneInfoSettings());
        }

        public void SetCurrentTimeZoneInfoSettings(SetCurrentTimeZoneInfoSettingsRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(SetCurrentTimeZoneInfoSettings), service => service.SetCurrentTimeZoneInfoSettings(request));
        }

        public GetLoadedComponentsReply GetLoadedComponents()
        {
            return ExecuteRemoteMethodSafely(nameof(GetLoadedComponents), service => service.GetLoadedComponents());
        }

        public CanModifyComponentStateReply CanModifyComponentState(CanModifyComponentStateRequest request)
        {
            // The reply goes back without the proxy inspecting it, and the proxy does not call
            // this itself before StartComponent or StopComponent.
            return ExecuteRemoteMethodSafely(nameof(CanModifyComponentState), service => service.CanModifyComponentState(request));
        }

        public GetComponentStateReply GetComponentState(GetComponentStateRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(GetComponentState), service => service.GetComponentState(request));
        }

        public void StartComponent(StartComponentRequest request)
        {
            // The start request is forwarded unchanged, with no local check of the component's
            // current state.
            ExecuteRemoteMethodSafely(nameof(StartComponent), service => service.StartComponent(request));
        }

        public void StopComponent(StopComponentRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(StopComponent), service => service.StopComponent(request));
        }

        public void StartReceiveTechnicalLogMessage()
        {
            // Unlike the subscribe methods below, this call takes no subscription identifier.
            ExecuteRemoteMethodSafely(nameof(StartReceiveTechnicalLogMessage), service => service.StartReceiveTechnicalLogMessage());
        }

        public void StopReceiveTechnicalLogMessage()
        {
            ExecuteRemoteMethodSafely(nameof(StopReceiveTechnicalLogMessage), service => service.StopReceiveTechnicalLogMessage());
        }

        public IAsyncEnumerable<TechnicalLogMessageNotification> SubscribeToTechnicalLogMessages(ch.AlraBex.Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // The subscription identifier and callContext are forwarded as given; when the caller
            // omits callContext, default(CallContext) is passed on.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToTechnicalLogMessages), service => service.SubscribeToTechnicalLogMessages(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromTechnicalLogMessages(ch.AlraBex.Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // This takes the same identifier type as SubscribeToTechnicalLogMessages, and the
            // proxy forwards it without tracking which subscriptions are open.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromTechnicalLogMessages), service => service.UnsubscribeFromTechnicalLogMessages(subscriptionsIdentifier));
        }

        public IAsyncEnumerable<ServerComponentStateChangeNotification> SubscribeToServerComponentStateChanges(ch.AlraBex.Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // As with the log message stream, the stream comes back from the helper unchanged, and
            // callContext defaults to default(CallContext).
            return ExecuteRemoteMethodSafely(nameof(SubscribeToServerComponentStateChanges), service => service.SubscribeToServerComponentStateChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromServerComponentStateChanges(ch.AlraBex.Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromServerComponentStateChanges), service => service.UnsubscribeFromServerComponentStateChanges(subscriptionsIdentifier));
        }
    }
}
