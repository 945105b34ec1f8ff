namespace ch.AlraBex.Lantaria.Vm600
{
	public static class Vm600GlobalNotificationConstants
	{
		public const string NOTIF_RECORDER_RECORDING_INTERRUPTED = "NOTIF_RECORDER_RECORDING_INTERRUPTED";

		public const string NOTIF_HARDWARE_PARAMETER_INVALID = "NOTIF_HARDWARE_PARAMETER_INVALID";
	}
}
