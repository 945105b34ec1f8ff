namespace ch.AlraBex.Lantaria.Communication.Client
{
	public enum ConnectionStatus
	{
		Disconnected,
		Connected,
		Recovering
	}
}
