using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseFrequencyLineAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseFrequencyLineAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseFrequencyLineAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => FrequencyLineAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseFrequencyLineAnalysisParameterDataTypeFactory()
		{
		}
	}
}
