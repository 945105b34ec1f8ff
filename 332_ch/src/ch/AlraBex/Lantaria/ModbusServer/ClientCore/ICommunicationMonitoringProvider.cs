namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    public interface ICommunicationMonitoringProvider : IModbusServerProvider
    {
        event EventHandler<ICommunicationMonitoringProvider, EventArgs<CommunicationMonitoringEvent>> CommunicationMonitoringEventReceived;

        void StartMonitoring();

        void StopMonitoring();
    }
}
