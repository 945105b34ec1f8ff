namespace ch.AlraBex.Lantaria.Common.Windows.ServiceTools
{
	public enum ServiceState
	{
		Unknown,
		NotInstalled,
		Stopped,
		StartPending,
		StopPending,
		Running,
		Resuming,
		Pausing,
		Paused
	}
}
