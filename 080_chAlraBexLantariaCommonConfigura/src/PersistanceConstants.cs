namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public static partial class PersistanceConstants
	{
		public const string Configuration = "Configuration";

		public const string RevisionNumberAttr = "RevisionNumber";

		public const string LastModificationAttr = "LastModification";

		public const string SeverityInfoSet = "SeverityInfoSet";

		public const string SeverityDescriptions = "SeverityDescriptions";

		public const string HardwareDevices = "hardwareDevicesAttr";

		public const string SensorChainCatalog = "SensorChainCatalogAttr";

		public const string ActivationDate = "ActivationDate";

		public const string DeactivationDate = "DeactivationDate";

		public const string Status = "Status";

		public const string ComputingModule = "computingModuleAttr";

		public const string MachineryContainerChildren = "machineryContainerChildrenAttr";

		public const string DataLogging = "dataLoggingAttr";

		public const string DataManagement = "DataManagement";

		public const string DataDiagnostic = "DataDiagnostic";

		public const string GatewayGroup = "GatewayGroup";

		public const string IsTwoBytesFormatEnabled = "IsTwoBytesFormatEnabled";

		public const string DataServers = "dataServersAttr";
	}
}
