namespace ch.AlraBex.Lantaria.DataRepository.Database.DataBuffer
{
	internal static class ColumnNameDefinitions
	{
		public const string TimestampColumnName = "Timestamp";

		public const string ItemIdColumnName = "Id";

		public const string ItemRevisionColumnName = "Revision";
	}
}
