/*
 * Exposes the configuration service contract to client code by forwarding each operation to
 * ExecuteRemoteMethodSafely, inherited from ServiceProxy. Each call passes the operation's own
 * name and a lambda that invokes the same member on the IConfigurationService instance that the
 * base supplies. Requests, subscription identifiers and call contexts are captured by these
 * lambdas and passed on unchanged. Replies and async streams come back as the helper returns them.
 * Each of the four Subscribe operations has a matching Unsubscribe that takes a
 * SubscriptionsIdentifier.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies
{
    /// <summary>
    /// Besides being typed over IConfigurationService, the proxy implements that interface itself,
    /// so it can be handed to any code that expects the service.
    /// </summary>
    public class ConfigurationServiceProxy : ServiceProxy<IConfigurationService>, IConfigurationService
    {
        #region Constructors

        /// <summary>
        /// Both arguments go straight to the base constructor, and the class keeps no state of its
        /// own.
        /// </summary>
        public ConfigurationServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken)
            : base(serviceConnection, cancellationToken)
        {
        }

        #endregion

        #region IConfiguration Service Methods

        #region Configuration

        public GetActiveConfigurationReply GetActiveConfiguration()
        {
            // The lambda parameter is the service instance given by the base helper. nameof keeps
            // the reported name in step if the method is renamed.
            return ExecuteRemoteMethodSafely(nameof(GetActiveConfiguration), s => s.GetActiveConfiguration());
        }

        public GetCurrentConfigurationReply GetCurrentConfiguration()
        {
            return ExecuteRemoteMethodSafely(nameof(GetCurrentConfiguration), s => s.GetCurrentConfiguration());
        }

        public GetConfigurationsVersionInfoReply GetConfigurationsVersionInfo()
        {
            return ExecuteRemoteMethodSafely(nameof(GetConfigurationsVersionInfo), s => s.GetConfigurationsVersionInfo());
        }

        public GetConfigurationReply GetConfiguration(GetConfigurationRequest request)
        {
            // The request is captured by the closure and reaches the service unmodified. The
            // lambda parameter is named r here but plays the same role as s above.
            return ExecuteRemoteMethodSafely(nameof(GetConfiguration), r => r.GetConfiguration(request));
        }

        public GetGatewayActiveConfigurationsReply GetGatewayActiveConfigurations()
        {
            return ExecuteRemoteMethodSafely(nameof(GetGatewayActiveConfigurations), s => s.GetGatewayActiveConfigurations());
        }

        public GetSpecificGatewayActiveConfigurationsReply GetSpecificGatewayActiveConfigurations(GetSpecificGatewayActiveConfigurationsRequest request)
        {
            return ExecuteRemoteMethodSafely(nameof(GetSpecificGatewayActiveConfigurations), r => r.GetSpecificGatewayActiveConfigurations(request));
        }

        public void SaveCurrentConfiguration(SaveCurrentConfigurationRequest request)
        {
            // For void operations the lambda returns nothing, so no reply reaches the caller and
            // the helper's result, if any, goes unused.
            ExecuteRemoteMethodSafely(nameof(SaveCurrentConfiguration), r => r.SaveCurrentConfiguration(request));
        }

        public void ActivateCurrentConfiguration(ActivateCurrentConfigurationRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(ActivateCurrentConfiguration), r => r.ActivateCurrentConfiguration(request));
        }

        public GetUnusedConfigurationIdsReply GetUnusedConfigurationIds(GetUnusedConfigurationIdsRequest request)
        {
            // The request object is forwarded as is, and the reply listing the unused ids is
            // returned directly.
            return ExecuteRemoteMethodSafely(nameof(GetUnusedConfigurationIds), r => r.GetUnusedConfigurationIds(request));
        }

        public IAsyncEnumerable<AcquireWriteLockReply> AcquireWriteLock(AcquireWriteLockRequest request, CallContext callContext = default)
        {
            // Returns the async sequence produced by the service call, which the caller then
            // enumerates. The callContext is forwarded, so call options set by the caller still
            // apply, and omitting it uses the default context.
            return ExecuteRemoteMethodSafely(nameof(AcquireWriteLock), r => r.AcquireWriteLock(request, callContext));
        }

        public ReleaseWriteLockReply ReleaseWriteLock(ReleaseWriteLockRequest request)
        {
            // This is the unary counterpart to AcquireWriteLock, which returns a stream instead of
            // a single reply.
            return ExecuteRemoteMethodSafely(nameof(ReleaseWriteLock), r => r.ReleaseWriteLock(request));
        }

        public GetConfigurationsHistoryReply GetConfigurationsHistory()
        {
            return ExecuteRemoteMethodSafely(nameof(GetConfigurationsHistory), s => s.GetConfigurationsHistory());
        }

        public void RevertToActiveConfiguration(RevertToActiveConfigurationRequest request)
        {
            ExecuteRemoteMethodSafely(nameof(RevertToActiveConfiguration), r => r.RevertToActiveConfiguration(request));
        }

        public void AcknowledgeActiveConfigurationChanged()
        {
            // The acknowledgement operations take no arguments and return nothing, so they only
            // signal the service.
            ExecuteRemoteMethodSafely(nameof(AcknowledgeActiveConfigurationChanged), r => r.AcknowledgeActiveConfigurationChanged());
        }

        public void AcknowledgeGatewayActiveConfigurationChanged()
        {
            ExecuteRemoteMethodSafely(nameof(AcknowledgeGatewayActiveConfigurationChanged), r => r.AcknowledgeGatewayActiveConfigurationChanged());
        }

        public void AcknowledgeGatewayAddedOrRemoved()
        {
            ExecuteRemoteMethodSafely(nameof(AcknowledgeGatewayAddedOrRemoved), r => r.AcknowledgeGatewayAddedOrRemoved());
        }

        public IAsyncEnumerable<ConfigurationChangedNotification> SubscribeToCurrentConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // The caller's identifier and call context are both forwarded. The notification stream
            // is returned unchanged for the caller to read.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToCurrentConfigurationChanges), service => service.SubscribeToCurrentConfigurationChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromCurrentConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // Takes the same SubscriptionsIdentifier type that the matching Subscribe call uses.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromCurrentConfigurationChanges), service => service.UnsubscribeFromCurrentConfigurationChanges(subscriptionsIdentifier));
        }

        public IAsyncEnumerable<ConfigurationChangedNotification> SubscribeToActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // Follows the same streaming pattern as the current-configuration subscription, but
            // yields changes to the active configuration.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToActiveConfigurationChanges), service => service.SubscribeToActiveConfigurationChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // Counterpart of SubscribeToActiveConfigurationChanges, forwarding only the
            // identifier.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromActiveConfigurationChanges), service => service.UnsubscribeFromActiveConfigurationChanges(subscriptionsIdentifier));
        }

        public IAsyncEnumerable<GatewayConfigurationChangedNotification> SubscribeToGatewayActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // Yields GatewayConfigurationChangedNotification items rather than
            // ConfigurationChangedNotification.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToGatewayActiveConfigurationChanges), service => service.SubscribeToGatewayActiveConfigurationChanges(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromGatewayActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // Counterpart of the gateway active-configuration subscription.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromGatewayActiveConfigurationChanges), service => service.UnsubscribeFromGatewayActiveConfigurationChanges(subscriptionsIdentifier));
        }

        public IAsyncEnumerable<GatewayAddedOrRemovedNotification> SubscribeToGatewayAddedOrRemoved(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            // Yields GatewayAddedOrRemovedNotification items, with the identifier and context
            // forwarded unchanged.
            return ExecuteRemoteMethodSafely(nameof(SubscribeToGatewayAddedOrRemoved), service => service.SubscribeToGatewayAddedOrRemoved(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromGatewayAddedOrRemoved(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // Counterpart of SubscribeToGatewayAddedOrRemoved, and the last of the four
            // unsubscribe operations.
            ExecuteRemoteMethodSafely(nameof(UnsubscribeFromGatewayAddedOrRemoved), service => service.UnsubscribeFromGatewayAddedOrRemoved(subscriptionsIdentifier));
        }

        #endregion

        #endregion
    }
}
