namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
	internal static class EntityNames
	{
		public const string VIBRATION_ALARM_STATE = "VibrationAlarmState";

		public const string BUFFERED_VIBRATION_ALARM_STATE = "BufferedVibrationAlarmState";

		public const string STATE_CONDITION = "StateCondition";

		public const string MACHINE_STATE = "MachineState";

		public const string PROCESS_STATE = "ProcessState";

		public const string CPMO_STATE = "CpmoState";
	}
}
