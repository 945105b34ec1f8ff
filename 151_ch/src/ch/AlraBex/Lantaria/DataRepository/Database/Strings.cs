namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class Strings
	{
		public const string CopySharedConfigurationTableName = "CopySharedConfiguration";
	}
}
