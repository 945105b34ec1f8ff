namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public static class PersistanceConstants
	{
		public const string Configuration = "Configuration";

		public const string RevisionNumberAttr = "RevisionNumber";

		public const string LastModificationAttr = "LastModification";

		public const string SeverityInfoSet = "SeverityInfoSet";

		public const string SeverityDescriptions = "SeverityDescriptions";

		public const string HardwareDevices = "HardwareDevices";

		public const string SensorChainCatalog = "SensorChainCatalog";

		public const string ActivationDate = "ActivationDate";

		public const string DeactivationDate = "DeactivationDate";

		public const string Status = "Status";

		public const string ComputingModule = "ComputingModule";

		public const string MachineryContainerChildren = "MachineryContainerChildren";

		public const string DataLogging = "DataLogging";

		public const string DataManagement = "DataManagement";

		public const string DataDiagnostic = "DataDiagnostic";

		public const string GatewayGroup = "GatewayGroup";

		public const string IsTwoBytesFormatEnabled = "IsTwoBytesFormatEnabled";

		public const string DataServers = "DataServers";
	}
}
