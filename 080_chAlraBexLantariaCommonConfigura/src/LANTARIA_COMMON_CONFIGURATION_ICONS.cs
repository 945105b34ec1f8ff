namespace ch.AlraBex.Lantaria.Common.Configuration
{
	internal static class LANTARIA_COMMON_CONFIGURATION_ICONS
	{
		public const string SENSOR_CHAIN_SYSTEM_ICON = "belremex://shared/images/sensorchainsystemicon";

		public const string SENSOR_CHAIN_NOT_SYSTEM_ICON = "belremex://shared/images/sensorchainnotsystemicon";

		public const string SENSOR_CHAIN_NOT_SYSTEM_UNUSED_ICON = "belremex://shared/images/sensorchainnotsystemunusedicon";
	}
}
