namespace ch.AlraBex.Lantaria.Localization
{
	public static class DeveloperMessages
	{
		public const string DEV_EXCEPTION_TRANSDUCER_CONFIGURATION_INVALID = "The transducer configuration is invalid.";

		public const string DEV_EXCEPTION_TRANSDUCER_DRIVER_TYPE_NOT_FOUND = "The transducer driver type was not found.";

		public const string DEV_EXCEPTION_SENSOR_OK_PARAMETER_NOT_FOUND = "The sensor OK check parameter was not found.";
	}
}
