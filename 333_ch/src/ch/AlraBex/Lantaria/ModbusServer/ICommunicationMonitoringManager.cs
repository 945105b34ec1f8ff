namespace ch.AlraBex.Lantaria.ModbusServer
{
	public interface ICommunicationMonitoringManager
	{
		event EventHandler<ICommunicationMonitoringManager, EventArgs<CommunicationMonitoringEvent>> MonitoringEventReceived;
	}
}
