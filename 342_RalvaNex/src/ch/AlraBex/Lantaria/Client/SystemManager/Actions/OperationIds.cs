namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public static class OperationIds
	{
		public const string CONFIGURATION_CATEGORY_NAME = "Configuration";

		public const string MAINTENANCE_CATEGORY_NAME = "Maintenance";

		public const string LICENSING_CATEGORY_NAME = "Licensing";

		public const string DIAGNOSTICS_CATEGORY_NAME = "Diagnostics";
	}
}
