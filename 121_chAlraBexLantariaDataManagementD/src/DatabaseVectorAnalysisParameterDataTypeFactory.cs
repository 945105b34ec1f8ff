using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseVectorAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseVectorAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseVectorAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => VectorAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseVectorAnalysisParameterDataTypeFactory()
		{
		}
	}
}
