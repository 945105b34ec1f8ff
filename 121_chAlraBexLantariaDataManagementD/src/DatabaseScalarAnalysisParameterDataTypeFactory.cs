using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseScalarAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseScalarAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseScalarAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => ScalarAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseScalarAnalysisParameterDataTypeFactory()
		{
		}
	}
}
