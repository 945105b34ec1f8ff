/*
 * Implements the communication monitoring interface on the client by forwarding every call to the
 * remote service through the base class's ExecuteRemoteMethodSafely. Each call passes a label of
 * the form service name dot method name and a lambda that receives the remote interface and calls
 * the same method with the caller's arguments.
 */
using System.Collections.Generic;
using System.Threading;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Client.ServiceProxies
{
    public class CommunicationMonitoringServiceProxy : ServiceProxy<ICommunicationMonitoringService>, ICommunicationMonitoringService
    {
        /// <summary>
        /// Both arguments go to the base class unchanged, and this class keeps no state of its own.
        /// </summary>
        public CommunicationMonitoringServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) : base(serviceConnection, cancellationToken)
        {
        }

        public void StartMonitoring()
        {
            ExecuteRemoteMethodSafely(
                "CommunicationMonitoringService.StartMonitoring",
                r => r.StartMonitoring());
        }

        public void StopMonitoring()
        {
            ExecuteRemoteMethodSafely(
                "CommunicationMonitoringService.StopMonitoring",
                r => r.StopMonitoring());
        }

        public IAsyncEnumerable<CommunicationMonitoringEvent> SubscribeToCommunicationMonitoringEvent(
            SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default)
        {
            // The explicit type argument fixes the result as the event stream. The CallContext is
            // passed through as given, or as its default when the caller omits it.
            return ExecuteRemoteMethodSafely<IAsyncEnumerable<CommunicationMonitoringEvent>>(
                "CommunicationMonitoringService.SubscribeToCommunicationMonitoringEvent",
                r => r.SubscribeToCommunicationMonitoringEvent(subscriptionsIdentifier, callContext));
        }

        public void UnsubscribeFromLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteRemoteMethodSafely(
                "CommunicationMonitoringService.UnsubscribeFromLicenseStateChanges",
                r => r.UnsubscribeFromLicenseStateChanges(subscriptionsIdentifier));
        }
    }
}
