namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal static class Constants
	{
		public const string LOCKED_MODE = "Locked";

		public const string UPDATED_LOCKED_MODE = "TimeLocked";

		public const string ENABLED_MODE = "Enabled";

		public const string DISABLED_MODE = "Disabled";
	}
}
