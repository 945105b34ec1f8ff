namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class SAEventTableAccess
	{
		public const string LEVEL_COLUMN_NAME = "Level";
	}
}
