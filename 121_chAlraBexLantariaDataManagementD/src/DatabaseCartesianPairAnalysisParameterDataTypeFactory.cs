using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseCartesianPairAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseCartesianPairAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseCartesianPairAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => CartesianPairAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseCartesianPairAnalysisParameterDataTypeFactory()
		{
		}
	}
}
