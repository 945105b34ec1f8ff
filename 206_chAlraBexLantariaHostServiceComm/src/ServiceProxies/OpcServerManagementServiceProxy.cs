/*
 * Client-side implementation of the OPC server management interface, built the same way as the
 * Modbus proxy. Each method passes its name (taken with nameof) and a lambda to the inherited
 * ExecuteRemoteMethodSafely, and the lambda repeats the call on the service object that the helper
 * supplies. Reply-returning methods return whatever the helper yields. The constructor only hands
 * the connection and cancellation token to ServiceProxy.
 */
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using ch.AlraBex.Lantaria.Communication.Client;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Communication.Client.ServiceProxies
{
    public class OpcServerManagementServiceProxy : ServiceProxy<IOpcServerManagementService>, IOpcServerManagementService
    {
        /// <summary>
        /// The constructor adds nothing beyond the base class, so the connection handling lives
        /// entirely in ServiceProxy.
        /// </summary>
        public OpcServerManagementServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : base(serviceConnection, cancellationToken)
        {
        }

        public GetServersDescriptionsReply GetServersDescriptions()
        {
            return ExecuteRemoteMethodSafely(nameof(GetServersDescriptions), r => r.GetServersDescriptions());
        }

        public void PublishServer(PublishServerRequest request)
        {
            // The request is carried inside the closure, and the proxy neither checks nor changes
            // it before the remote call.
            ExecuteRemoteMethodSafely(nameof(PublishServer), r => r.PublishServer(request));
        }

        public void UnpublishServer(UnpublishServerRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(UnpublishServer), r => r.UnpublishServer(request));
        }

        public GetServerStateReply GetServerState(GetServerStateRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(GetServerState), r => r.GetServerState(request));
        }

        public void DeleteServer(DeleteServerRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(DeleteServer), r => r.DeleteServer(request));
        }

        public GetMessageIfInvalidConfigurationReply GetMessageIfInvalidConfiguration(GetMessageIfInvalidConfigurationRequest request)
        {
            // The reply object comes back from the remote service untouched, so interpreting the
            // message is left to the caller.
            return ExecuteRemoteMethodSafely(nameof(GetMessageIfInvalidConfiguration), r => r.GetMessageIfInvalidConfiguration(request));
        }

        public void LoadConfiguration(LoadConfigurationRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(LoadConfiguration), r => r.LoadConfiguration(request));
        }

        public IAsyncEnumerable<ServerStateChangeNotification> SubscribeToServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // The stream is returned as produced by the helper, and the call context is forwarded
            // unchanged into the remote call.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToServerStateChanges), r => r.SubscribeToServerStateChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // The subscription identifier is supplied by the caller, since the proxy stores
            // nothing between calls.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromServerStateChanges), r => r.UnsubscribeFromServerStateChanges(subscriptionsIdentifier));
        }
    }
}
