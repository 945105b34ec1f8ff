using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabasePhasorAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabasePhasorAnalysisParameterDataTypeFactory Instance { get; } = new DatabasePhasorAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => PhasorAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabasePhasorAnalysisParameterDataTypeFactory()
		{
		}
	}
}
