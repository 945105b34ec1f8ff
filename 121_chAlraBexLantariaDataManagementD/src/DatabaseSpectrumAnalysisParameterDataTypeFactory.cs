using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseSpectrumAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseSpectrumAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseSpectrumAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => SpectrumAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseSpectrumAnalysisParameterDataTypeFactory()
		{
		}
	}
}
