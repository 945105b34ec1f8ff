namespace ch.AlraBex.Lantaria.Common.Driver
{
	internal static class LantariaLoggingSourceNames
	{
		public const string LOGGING_SOURCE_COMMON_DRIVER_DEVICE_CLOCK_CONVERTER = "Common.Driver.DeviceClockConverter";
	}
}
