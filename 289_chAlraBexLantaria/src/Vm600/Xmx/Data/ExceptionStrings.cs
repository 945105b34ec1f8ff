namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
	internal static class ExceptionStrings
	{
		public const string SAMPLING_SETTINGS_ARGUMENT = "samplingSettings";

		public const string ITEM_VALUE_ARGUMENT = "value";

		public static string SPEED_NOT_AVAILABLE => Strings.SpeedNotAvailableForFftConversion;
	}
}
