using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseSystemEventDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseSystemEventDataTypeFactory Instance { get; } = new DatabaseSystemEventDataTypeFactory();

		protected override ITableDefinition TableDefinition => SystemEventsTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseSystemEventDataTypeFactory()
		{
		}
	}
}
