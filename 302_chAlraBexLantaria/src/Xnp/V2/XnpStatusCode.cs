namespace ch.AlraBex.Lantaria.Xnp.V2
{
	public enum XnpStatusCode : ushort
	{
		Ok = XnpGlobalStatus.SUCCESS,
		CommandSuccesfullyExecuted = XnpGlobalStatus.SUCCESS,
		CommandFailedGeneric = XnpGlobalStatus.FAILED,
		CommandSuccessfulNotRunning = XnpGlobalStatus.SUCCESS_NOT_RUNNING,
		CommandSuccessfulActivationPending = XnpGlobalStatus.ACTIVATION_PENDING
	}
}
