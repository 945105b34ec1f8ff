/*
 * Implements the configuration service interface on the client by forwarding each call to the
 * remote service through the base class's ExecuteRemoteMethodSafely, labelled as service name dot
 * method name. Two calls fetch the active configuration in different reply types. One call opens a
 * stream of change notifications for a subscription identifier, and another passes an identifier
 * to the unsubscribe call. The constructor only hands its connection and cancellation token to the
 * base class.
 */
using System.Collections.Generic;
using System.Threading;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Client.ServiceProxies
{
    public class ConfigurationServiceProxy : ServiceProxy<IConfigurationService>, IConfigurationService
    {
        public ConfigurationServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) :
            base(serviceConnection, cancellationToken)
        {
        }

        public GetActiveConfigurationReply GetActiveConfiguration()
        {
            return ExecuteRemoteMethodSafely("ConfigurationService.GetActiveConfiguration",
                r => r.GetActiveConfiguration());
        }

        public GetLantariaActiveConfigurationReply GetLantariaActiveConfiguration()
        {
            return ExecuteRemoteMethodSafely("ConfigurationService.GetLantariaActiveConfiguration",
                r => r.GetLantariaActiveConfiguration());
        }

        public IAsyncEnumerable<ActiveConfigurationChangeNotification> SubscribeToActiveConfigurationChanges(
                SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // As in the monitoring proxy, the explicit type argument pins the result to the
            // notification stream, and the CallContext goes through untouched.
            return ExecuteRemoteMethodSafely<IAsyncEnumerable<ActiveConfigurationChangeNotification>>(
                "ConfigurationService.SubscribeToActiveConfigurationChanges",
                r => r.SubscribeToActiveConfigurationChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteRemoteMethodSafely(
                "ConfigurationService.UnsubscribeFromActiveConfigurationChanges",
                r => r.UnsubscribeFromActiveConfigurationChanges(subscriptionsIdentifier));
        }
    }
}
