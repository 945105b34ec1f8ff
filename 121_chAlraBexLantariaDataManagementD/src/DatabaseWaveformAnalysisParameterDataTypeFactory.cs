using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseWaveformAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseWaveformAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseWaveformAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => WaveformAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseWaveformAnalysisParameterDataTypeFactory()
		{
		}
	}
}
