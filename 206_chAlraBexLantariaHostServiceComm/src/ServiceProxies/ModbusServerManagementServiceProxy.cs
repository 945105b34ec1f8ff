/*
 * Client-side implementation of the Modbus server management interface: each method passes its own
 * name (taken with nameof) and a lambda to ExecuteRemoteMethodSafely, inherited from ServiceProxy.
 * The lambda calls the same method on the service object the helper supplies, so every request
 * argument travels inside the closure. The connection and cancellation token given at construction
 * go only to the base class, and this class keeps no state of its own.
 */
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.Communication.Client;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Communication.Client.ServiceProxies
{
    public class ModbusServerManagementServiceProxy : ServiceProxy<IModbusServerManagementService>, IModbusServerManagementService
    {
        /// <summary>
        /// There is no setup here; the connection and token are passed straight to the ServiceProxy
        /// base.
        /// </summary>
        public ModbusServerManagementServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : base(serviceConnection, cancellationToken)
        {
        }

        public GetServersDescriptionsReply GetServersDescriptions()
        {
            // Using nameof keeps the name passed to the helper in step with the method if the
            // method is renamed.
            return ExecuteRemoteMethodSafely(nameof(GetServersDescriptions), r => r.GetServersDescriptions());
        }

        public void StartServer(StartServerRequest request)
        {
            // The request is captured by the lambda, so the helper can invoke the remote method
            // without knowing its parameters.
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

        public void DeleteServer(DeleteServerRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(DeleteServer), r => r.DeleteServer(request));
        }

        public void CreateServer(CreateServerRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(CreateServer), r => r.CreateServer(request));
        }

        public IsValidConfigurationReply IsValidConfiguration(IsValidConfigurationRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(IsValidConfiguration), r => r.IsValidConfiguration(request));
        }

        public void LoadConfiguration(LoadConfigurationRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(LoadConfiguration), r => r.LoadConfiguration(request));
        }

        public IAsyncEnumerable<ServerStateChangeNotification> SubscribeToServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // The call context is captured and passed through unchanged, and the async stream is
            // returned as the helper yields it, without being enumerated here.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToServerStateChanges), r => r.SubscribeToServerStateChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // The proxy keeps no record of subscriptions, so the caller must supply the identifier
            // itself.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromServerStateChanges), r => r.UnsubscribeFromServerStateChanges(subscriptionsIdentifier));
        }
    }
}
