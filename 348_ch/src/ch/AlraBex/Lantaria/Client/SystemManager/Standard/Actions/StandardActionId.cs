namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	internal static class StandardActionId
	{
		public const string DataRepositoryCopy = "DataRepositoryCopy";

		public const string DataRepositoryPurge = "DataRepositoryPurge";

		public const string DataRepositoryStatistics = "DataRepositoryStatistics";
	}
}
