namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public static class ConfigurationNodeName
		{
			public const string TachoProcessingBlock = "TachoProcessingBlock";
		}

		public static class ProcessingBlock
		{
			public const string SensorOkCheckEnabled = "SensorOkCheckEnabled";

			public const string SensorOkCheckUpperLimit = "SensorOkCheckUpperLimit";

			public const string SensorOkCheckLowerLimit = "SensorOkCheckLowerLimit";

			public const string SensorOkCheckTimeDelay = "SensorOkCheckTimeDelay";
		}

		public static class TachoProcessingBlock
		{
			public const string InputChannel = "InputChannel";

			public const string EdgeOfDetection = "EdgeOfDetection";

			public const string PulsePerRev = "PulsePerRev";

			public const string PhaseTachoProcessingBlock = "PhaseTachoProcessingBlock";

			public const string MinimumTrackedSpeed = "MinimumTrackedSpeed";

			public const string RawEdgeOfDetection = "RawEdgeOfDetection";

			public const string RawEdgeMaxCount = "RawEdgeMaxCount";

			public const string RawEdgeModulo = "RawEdgeModulo";
		}
	}
}
