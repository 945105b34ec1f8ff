/*
 * Client-side proxy for communication monitoring. Start and stop requests go out to the remote
 * service through the base provider's Service property. Monitoring events come back in as service
 * callbacks through HandleCommunicationEventOccured. Each event is then republished to local
 * subscribers through CommunicationMonitoringEventReceived.
 */
using System;
using ch.AlraBex.Lantaria.ModbusServer.ClientCore;
using ch.AlraBex.Lantaria.ModbusServer.WCF.Common.Services;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    using System;
    using global::ch.AlraBex.Lantaria.ModbusServer;
    using global::ch.AlraBex.Lantaria.ModbusServer.ClientCore;
    using global::ch.AlraBex.Lantaria.ModbusServer.WCF.Common.Services;
    using global::ch.AlraBex.Lantaria.WCF.Declarations;
    
    
    internal class CommunicationMonitoringProvider : global::ch.AlraBex.Lantaria.WCF.Client.BaseProvider<ICommunicationMonitoringService, IModbusServerMainService>, ICommunicationMonitoringProvider, IModbusServerProvider, ICommunicationMonitoringServiceCallback, IServiceCallback<ICommunicationMonitoringService>, IServiceCallback {
        
        /// <summary>
        /// A single logger shared by every instance, created once for the type from
        /// TEYBNLJRHY.GYGNPRNKOU(5872).
        /// </summary>
        private static readonly global::ch.AlraBex.Lantaria.Logger _logger = global::ch.AlraBex.Lantaria.LoggerProvider.GetLogger(TEYBNLJRHY.GYGNPRNKOU(5872));
        
        public event global::ch.AlraBex.Lantaria.EventHandler<ICommunicationMonitoringProvider, global::ch.AlraBex.Lantaria.EventArgs<CommunicationMonitoringEvent>> CommunicationMonitoringEventReceived;
        
        public CommunicationMonitoringProvider(global::ch.AlraBex.Lantaria.WCF.Client.ClientConnection<IModbusServerMainService> clientConnection) : 
                base(clientConnection) {
        }
        
        public void StartMonitoring() {
            // The remote call runs before the debug log, so if the call throws, no log entry is
            // written; StopMonitoring follows the same order.
            this.Service.StartMonitoring();
            _logger.Debug(TEYBNLJRHY.GYGNPRNKOU(5640));
        }
        
        public void StopMonitoring() {
            this.Service.StopMonitoring();
            _logger.Debug(TEYBNLJRHY.GYGNPRNKOU(5668));
        }
        
        public void HandleCommunicationEventOccured(global::ch.AlraBex.Lantaria.ModbusServer.CommunicationMonitoringEvent monitoringEvent) {
            // The event is raised inside a lambda handed to the base
            // ExecuteClientMethodSafelyAsync, not directly on the callback thread.
            this.ExecuteClientMethodSafelyAsync(TEYBNLJRHY.GYGNPRNKOU(5840), () => {
                // The null-conditional invoke skips raising when no handler is subscribed, and the
                // received event object is passed on unchanged inside the EventArgs wrapper.
                this.CommunicationMonitoringEventReceived?.Invoke(this, new global::ch.AlraBex.Lantaria.EventArgs<global::ch.AlraBex.Lantaria.ModbusServer.CommunicationMonitoringEvent>(monitoringEvent));
            }, false);
        }
        
        /// <summary>
        /// Overrides the base HeartBeat with no action.
        /// </summary>
        public override void HeartBeat() {
        }
    }
}
