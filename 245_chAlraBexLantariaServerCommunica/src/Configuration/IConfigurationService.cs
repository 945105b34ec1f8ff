/*
 * Declares the configuration contract in two parts: request/reply calls and streaming
 * subscriptions. The calls read the active, current or a chosen configuration, save, activate or
 * revert the current one, and list history, version information and unused ids. Gateway calls
 * report active configurations per gateway. A write lock is taken with AcquireWriteLock and given
 * back with ReleaseWriteLock, and each Subscribe call pairs with an Unsubscribe call that takes
 * the same SubscriptionsIdentifier.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
    [ServiceContract]
    public interface IConfigurationService : IService
    {
        // Request/reply
        [OperationContract]
        GetActiveConfigurationReply GetActiveConfiguration();

        [OperationContract]
        GetCurrentConfigurationReply GetCurrentConfiguration();

        /// <summary>
        /// Takes no request, so the version information it returns cannot depend on arguments sent
        /// with the call.
        /// </summary>
        [OperationContract]
        GetConfigurationsVersionInfoReply GetConfigurationsVersionInfo();

        [OperationContract]
        GetConfigurationReply GetConfiguration(GetConfigurationRequest request);

        [OperationContract]
        void SaveCurrentConfiguration(SaveCurrentConfigurationRequest request);

        [OperationContract]
        void ActivateCurrentConfiguration(ActivateCurrentConfigurationRequest request);

        [OperationContract]
        GetUnusedConfigurationIdsReply GetUnusedConfigurationIds(GetUnusedConfigurationIdsRequest request);

        /// <summary>
        /// Returns a stream of replies rather than a single reply, so the caller keeps reading from
        /// it while the lock call is open; the optional CallContext carries per-call data such as
        /// cancellation.
        /// </summary>
        [OperationContract]
        IAsyncEnumerable<AcquireWriteLockReply> AcquireWriteLock(AcquireWriteLockRequest request,
            CallContext callContext = default);

        /// <summary>
        /// Counterpart of AcquireWriteLock, made as its own request/reply call rather than by
        /// ending the lock stream.
        /// </summary>
        [OperationContract]
        ReleaseWriteLockReply ReleaseWriteLock(ReleaseWriteLockRequest request);

        [OperationContract]
        GetConfigurationsHistoryReply GetConfigurationsHistory();

        [OperationContract]
        void RevertToActiveConfiguration(RevertToActiveConfigurationRequest request);

        [OperationContract]
        GetGatewayActiveConfigurationsReply GetGatewayActiveConfigurations();

        [OperationContract]
        GetSpecificGatewayActiveConfigurationsReply GetSpecificGatewayActiveConfigurations(GetSpecificGatewayActiveConfigurationsRequest request);

        /// <summary>
        /// The three Acknowledge calls take no arguments and return nothing; each matches by name
        /// one of the change streams declared below.
        /// </summary>
        [OperationContract]
        void AcknowledgeActiveConfigurationChanged();

        [OperationContract]
        void AcknowledgeGatewayActiveConfigurationChanged();

        [OperationContract]
        void AcknowledgeGatewayAddedOrRemoved();

        // Streaming
        [OperationContract]
        IAsyncEnumerable<ConfigurationChangedNotification> SubscribeToCurrentConfigurationChanges(
            SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default);

        /// <summary>
        /// Ends the stream from SubscribeToCurrentConfigurationChanges; the identifier must match
        /// the one used to subscribe. The active, gateway-active and gateway-added-or-removed
        /// streams below follow the same Subscribe/Unsubscribe pairing.
        /// </summary>
        [OperationContract]
        void UnsubscribeFromCurrentConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier);

        [OperationContract]
        IAsyncEnumerable<ConfigurationChangedNotification> SubscribeToActiveConfigurationChanges(
            SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier);

        [OperationContract]
        IAsyncEnumerable<GatewayConfigurationChangedNotification> SubscribeToGatewayActiveConfigurationChanges(
            SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromGatewayActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier);

        [OperationContract]
        IAsyncEnumerable<GatewayAddedOrRemovedNotification> SubscribeToGatewayAddedOrRemoved(
            SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default);

        [OperationContract]
        void UnsubscribeFromGatewayAddedOrRemoved(SubscriptionsIdentifier subscriptionsIdentifier);
    }
}
