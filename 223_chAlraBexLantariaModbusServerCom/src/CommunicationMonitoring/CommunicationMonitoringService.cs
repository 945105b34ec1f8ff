/*
 * Relays communication monitoring events from the core's monitoring manager to remote subscribers.
 * StartMonitoring attaches a handler to the manager's event. Each event received after that has
 * its data pushed through one shared notifications handler to every stream that clients opened
 * with SubscribeToCommunicationMonitoringEvent. Subscribing alone does not start the flow: events
 * reach streams only between StartMonitoring and StopMonitoring. Dispose stops monitoring before
 * it tears down the handler.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.CommunicationMonitoring
    #region -> Using <-

    #endregion
{
    /// <summary>
    /// The communication monitoring service is responsible for monitoring communication events within the LANTARIA communication server.
    /// It allows clients to subscribe to various communication events and receive real-time updates.
    /// </summary>
    public class CommunicationMonitoringService : global::ch.AlraBex.Lantaria.Communication.Service, ICommunicationMonitoringService
    {
        /// <summary>
        /// Tracks whether OnMonitoringEventReceived is attached to the manager's event, so repeated
        /// Start or Stop calls neither attach it twice nor detach it when it was never attached.
        /// </summary>
        private bool _started;

        private readonly ICommunicationMonitoringManager _communicationMonitoringManager;

        /// <summary>
        /// A single handler is shared by all subscribers, and its name resolves to
        /// "CommunicationMonitoringService.CommunicationMonitoringEvent".
        /// </summary>
        private readonly NotificationsHandler<CommunicationMonitoringEvent> _communicationMonitoringEventHandler
            = new NotificationsHandler<CommunicationMonitoringEvent>($"{nameof(CommunicationMonitoringService)}.{nameof(CommunicationMonitoringEvent)}");

        /// <summary>
        /// Initializes a new instance of the class <see cref="CommunicationMonitoringService"/>.
        /// </summary>
        /// <param name="coreManager">The core manager.</param>
        public CommunicationMonitoringService(
            ICoreManager coreManager)
        {
            _communicationMonitoringManager = coreManager.GetManager<ICommunicationMonitoringManager>();
        }

        /// <inheritdoc />
        public void StartMonitoring()
        {
            ExecuteServerMethodSafely(nameof(StartMonitoring), () =>
            {
                // Only the first Start after a Stop attaches the handler; without this guard, two
                // Start calls in a row would deliver each event twice.
                if (!_started)
                {
                    _communicationMonitoringManager.MonitoringEventReceived += OnMonitoringEventReceived;
                }
                _started = true;
            });
        }

        /// <inheritdoc />
        public void StopMonitoring()
        {
            ExecuteServerMethodSafely(nameof(StopMonitoring), () =>
            {
                if (_started)
                {
                    _communicationMonitoringManager.MonitoringEventReceived -= OnMonitoringEventReceived;
                    _started = false;
                }
            });
        }
        
         /// <inheritdoc />
        public IAsyncEnumerable<CommunicationMonitoringEvent> SubscribeToCommunicationMonitoringEvent(
            SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default)
        {
            return ExecuteServerMethodSafely(
                nameof(SubscribeToCommunicationMonitoringEvent),
                () => _communicationMonitoringEventHandler.Subscribe(subscriptionsIdentifier, callContext));
        }

        /// <inheritdoc />
        public void UnsubscribeFromLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            // Removes that identifier's subscription from the monitoring event handler, the same
            // handler that SubscribeToCommunicationMonitoringEvent registers with.
            ExecuteServerMethodSafely(
                nameof(UnsubscribeFromLicenseStateChanges),
                () => _communicationMonitoringEventHandler.Unsubscribe(subscriptionsIdentifier));
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Detaching first stops the manager from calling into this service, so no event is
            // forwarded to the handler after it is disposed below.
            if (_started)
            {
                StopMonitoring();
            }
            _communicationMonitoringEventHandler.Dispose();
            base.Dispose();
        }
        private void OnMonitoringEventReceived(
            ICommunicationMonitoringManager sender,
            EventArgs<CommunicationMonitoringEvent> args)
        {
            // Only the event payload, args.Data, is forwarded to the open subscriptions; the
            // sender is not used.
            ExecuteCallbackSafely(
                nameof(OnMonitoringEventReceived),
                () => _communicationMonitoringEventHandler.Notify(args.Data));
        }

    }
}
