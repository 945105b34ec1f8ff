namespace ch.AlraBex.Lantaria.Persistance.Helpers
{
	public static class KnownXmlStrings
	{
		public const string ATTRIBUTE = "Attribute";

		public const string ID = "Id";

		public const string ITEMS = "Items";

		public const string VALUE = "Value";

		public const string UNIT = "Unit";

		public const string RELAY = "Relay";

		public const string DESCRIPTION = "Description";

		public const string SERIAL_NUMBER = "SerialNumber";

		public const string ENUM = "System.Enum";

		public const string NORMSTATE = "NormState";

		public const string UNDEFINED_STATE_MODE_NAME = "UndefinedStateMode";

		public const string SENSOR_OK_MODE_NAME = "SensorOkMode";

		public const string REGULAR_MODE_NAME = "RegularMode";

		public const string ERROR_RELAY_TIME_LOCKED_STATE_MODE = "ErrorRelayTimeLockedStateMode";

		public const string LOGICAL_FUNCTION = "LogicalFunction";
	}
}
