namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class SqlSyntax
	{
		public const string CommandPrefix = "SELECT COUNT(*) FROM (";

		public const string CommandSuffix = ") AS CountedRows";

		public const string FromDummyTable = "FROM dummy";
	}
}
