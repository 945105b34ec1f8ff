using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseUserEventDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseUserEventDataTypeFactory Instance { get; } = new DatabaseUserEventDataTypeFactory();

		protected override ITableDefinition TableDefinition => UserEventsTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseUserEventDataTypeFactory()
		{
		}
	}
}
