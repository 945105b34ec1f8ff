namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public enum DeviceOperationStatus
	{
		Unknown,
		Ok,
		Informative,
		Warning,
		Critical,
		NotOperational,
		FatalError,
		NotSupported,
		UpdateRequired,
		Flashing,
		FactoryMode,
		LimitedByOperationMode,
		Initializing,
		CommunicationLost,
		Disconnected,
		ChangeRequest,
		ChangePending1,
		ChangePending2
	}
}
