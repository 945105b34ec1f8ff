using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseAlarmDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseAlarmDataTypeFactory Instance { get; } = new DatabaseAlarmDataTypeFactory();

		protected override ITableDefinition TableDefinition => AlarmEventsTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseAlarmDataTypeFactory()
		{
		}
	}
}
