/*
 * Implements IServerManagementService on the client side by forwarding every call to a remote
 * instance through the base class helper ExecuteRemoteMethodSafely. Each method passes its own
 * name via nameof together with a lambda that calls the same method on the remote instance r.
 * Arguments reach the remote call unchanged, and any result comes back as is.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.HostService.Communication.Client.ServiceProxies
{
    public class ServerManagementServiceProxy : ServiceProxy<IServerManagementService>, IServerManagementService
    {
        /// <summary>
        /// The connection and cancellation token go to the base class unchanged; this class
        /// declares no fields of its own.
        /// </summary>
        public ServerManagementServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : base(serviceConnection, cancellationToken)
        {
        }

        public GetServersDescriptionsReply GetServersDescriptions()
        {
            // The nameof string always matches the calling method, so renaming a method keeps the
            // name passed to the helper in step.
            return ExecuteRemoteMethodSafely(nameof(GetServersDescriptions), r => r.GetServersDescriptions());
        }

        public void StartServer(StartServerRequest request)
        {
            // The remote call is run only for its effect here, since this method returns nothing.
            ExecuteRemoteMethodSafely(nameof(StartServer), r => r.StartServer(request));
        }

        public void StopServer(StopServerRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(StopServer), r => r.StopServer(request));
        }

        public GetServerStateReply GetServerState(GetServerStateRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(GetServerState), r => r.GetServerState(request));
        }

        public void UnregisterServer(UnregisterServerRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(UnregisterServer), r => r.UnregisterServer(request));
        }

        public IsValidConfigurationReply IsValidConfiguration(IsValidConfigurationRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(IsValidConfiguration), r => r.IsValidConfiguration(request));
        }

        public IAsyncEnumerable<ServerStateChangeNotification> SubscribeToServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // The stream is returned without being enumerated here. The callContext, default when
            // the caller omits it, is passed through unchanged.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToServerStateChanges), r => r.SubscribeToServerStateChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // This takes the same SubscriptionsIdentifier type that the subscribe call uses.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromServerStateChanges), r => r.UnsubscribeFromServerStateChanges(subscriptionsIdentifier));
        }

        public CreateServerReply CreateServer(CreateServerRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(CreateServer), r => r.CreateServer(request));
        }

        public RegisterServerReply RegisterServer(RegisterServerRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(RegisterServer), r => r.RegisterServer(request));
        }
    }
}
