namespace ch.AlraBex.Lantaria.DataManagement
{
	internal static class Schema
	{
		internal static class ch_AlraBex_Lantaria_Data_Server
		{
			internal static class _04_Diagnostic
			{
				internal static class _02_Logging
				{
					internal const string DataRepositoryDataManagementBackupWorker = "DataRepositoryDataManagementBackupWorker";
				}
			}
		}
	}
}
