namespace ch.AlraBex.Lantaria.DataManagement.Common
{
	public static class DataManagementOperationNames
	{
		public const string Statistics = "Statistics";
	}
}
