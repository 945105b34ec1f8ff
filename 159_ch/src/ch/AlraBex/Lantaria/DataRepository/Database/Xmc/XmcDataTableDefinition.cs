namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public abstract class XmcDataTableDefinition : ColumnsDataTableDefinition
	{
		public const string Timestamp = "Timestamp";

		public const string Id = "Id";

		public const string ConfigurationRevision = "Revision";

		public const string Severitylevel = "SeverityLevel";

		public const string Flags = "Flags";

		public const string SpeedValue = "SpeedValue";

		public const string SeverityLevelColumnName = Severitylevel;

		public const string FlagsColumnName = Flags;

		public const string SpeedValueColumnName = SpeedValue;

		protected XmcDataTableDefinition(params DataTableColumn[] columns)
			: base(columns)
		{
		}
	}
}
