namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string EntityPhysicalQuantity = "PhysicalQuantity";

		public const string Unit = "FixedLimitsAlarmsLimitsUnit";

		public const string State = "IsDisabled";

		public const string EventGenerationState = "IsEventGenerationDisabled";
	}
}
