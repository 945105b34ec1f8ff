namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	internal static class Constants
	{
		public const string EventTextsProvider = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcEventDefinitionsProvider";

		public const string MonitorFault = "96AF6961-04E5-4427-A4BB-D2079BC1FB69";

		public const string CardConfigured = "14615CD2-5557-44C4-A977-86E597DED9D0";

		public const string CardConfigurationFailed = "C51B68CE-A7FF-48DE-B4F0-61F8CB6B8DD3";

		public const string AcquisitionStarted = "2ECD6C72-E4C5-4804-9FAF-3DFA59354AD6";

		public const string AcquisitionStopped = "53A56B5E-4FD5-4FDD-8778-66249583BFCA";

		public const string IpAddressNotAccessible = "8F0F925B-BFFB-460A-9B9F-721F023148DF";

		public const string IpAddressAccessible = "45171E77-FC6B-45F8-BE5A-7D8A3E6B9C76";

		public const string SynchronizedWithNtpServer = "17945E87-B7A9-42AC-9BE3-294F658D3EAE";

		public const string NotSynchronizedWithNtpServer = "2E756885-E953-4092-9CE9-FE90AB4BB6F5";

		public const string DevicePaired = "72E67A2D-9903-40DA-AE10-A59B262F04D4";

		public const string DeviceNotPaired = "F5CA02F0-8A5A-41CE-A996-F54B5C78007C";

		public const string FixedLimitAlarm = "76C0BFE3-D3D4-4364-92F4-88BC0658D792";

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
