namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	public partial class Mpc4g2SilDeviceProtectionConfiguration
	{
		private const string _alarmMinusLimit = "alarmMinusLimit";

		private const string _alarmPlusLimit = "alarmPlusLimit";

		private const string _alarming = "alarming";

		private const string _analogOutputElementName = "analogOutput";

		private const string _bufferMode = "bufferMode";

		private const string _cardOrPowerSupplyFailure = "cardOrPowerSupplyFailure";

		private const string _cardOrSensorChainOrPowerSupplyFailure = "cardOrSensorChainOrPowerSupplyFailure";

		private const string _dangerMinusLimit = "dangerMinusLimit";

		private const string _dangerPlusLimit = "dangerPlusLimit";

		private const string _dcInput = "dcInput";

		private const string _hysteresis = "hysteresis";

		private const string _identifier = "identifier";

		private const string _inverted = "inverted";

		private const string _latched = "latched";

		private const string _limit = "limit";

		private const string _logicalFunction = "logicalFunction";

		private const string _logicalFunctionId = "logicalFunctionId";

		private const string _normalRangeElementName = "normalRange";

		private const string _offsetElementName = "offset";

		private const string _output = "output";

		private const string _physicalDimension = "physicalDimension";

		private const string _severityLevel = "severityLevel";

		private const string _timeDelay = "timeDelay";

		private const string _transmissionMode = "transmissionMode";

		private const string _tripMultiplier = "tripMultiplier";

		private const string _userLogicalFunction = "userLogicalFunction";

		private const string _userLogicalFunctionId = "userLogicalFunctionId";
	}
}
