using System;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Provides communication monitoring information about the Modbus server
    /// </summary>
    internal class CommunicationMonitoringProvider : BaseProvider<ICommunicationMonitoringService, IModbusServerMainService>, ICommunicationMonitoringProvider, IModbusServerProvider

    {
        /// <summary>
        /// One logger is shared by all instances and is named after the declaring type.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        ///   The subscriptions identifier for the <see cref="CommunicationMonitoringProvider" />
        /// </summary>
        private readonly SubscriptionsIdentifier _subscriptionsIdentifier = new SubscriptionsIdentifier(Guid.NewGuid());

        /// <summary>
        ///   Occurs when [communication monitoring event received]
        /// </summary>
        public event EventHandler<ICommunicationMonitoringProvider, EventArgs<CommunicationMonitoringEvent>> CommunicationMonitoringEventReceived;

        /// <summary>
        ///   Initializes a new instance of the <see cref="CommunicationMonitoringProvider" /> class.
        /// </summary>
        /// <param name="clientConnection">The client connection</param>
        public CommunicationMonitoringProvider(ClientConnection<IModbusServerMainService> clientConnection) : base(clientConnection)
        {
        }

        /// <summary>
        ///   Starts the monitoring of the Modbus server.
        /// </summary>
        public void StartMonitoring()
        {
            // The call goes through Service, so it needs a live client connection, and any
            // exception it raises reaches the caller before the debug line is logged.
            Service.StartMonitoring();
            _logger.Debug("Communication monitoring with the Modbus Server started");
        }

        /// <summary>
        ///   Stops the monitoring of the Modbus server.
        /// </summary>
        public void StopMonitoring()
        {
            // As with StartMonitoring, the message is logged only after the server call returns
            // without throwing.
            Service.StopMonitoring();
            _logger.Debug("Communication monitoring with the Modbus Server stopped");
        }

        /// <summary>
        ///   Subscribes to the events of this service coming from the server.
        /// </summary>
        protected override void SubscribeToServerNotifications()
        {
            // Server doesn't accept CallOptions in this case but only CallContext
            CallContext context = default;
            // The call is not awaited: the stream is consumed in the background and each received
            // event is passed to HandleCommunicationEvent until the stream ends.
            NotificationsHandler<CommunicationMonitoringEvent>.HandleNotificationsAsync(
                Service.SubscribeToCommunicationMonitoringEvent(_subscriptionsIdentifier, context),
                HandleCommunicationEvent,
                context);
        }

        /// <summary>
        ///   Unsubscribes from the events of this service coming from the server.
        /// </summary>
        protected override void UnsubscribeFromServerNotifications()
        {
            // Uses the same subscriptions identifier that was passed when subscribing, so the
            // server can match this call to the stream opened in SubscribeToServerNotifications.
            Service.UnsubscribeFromLicenseStateChanges(_subscriptionsIdentifier);
        }

        /// <summary>
        ///   Handles the communication event.
        /// </summary>
        /// <param name="monitoringEvent">The monitoring event.</param>
        private void HandleCommunicationEvent(CommunicationMonitoringEvent monitoringEvent) =>
            ExecuteClientMethodSafelyAsync("Communication monitoring changed",
                                           () => CommunicationMonitoringEventReceived?.Invoke(this, new EventArgs<CommunicationMonitoringEvent>(monitoringEvent)));
    }
}
