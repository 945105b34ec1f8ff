using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseOrbitAnalysisParameterDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseOrbitAnalysisParameterDataTypeFactory Instance { get; } = new DatabaseOrbitAnalysisParameterDataTypeFactory();

		protected override ITableDefinition TableDefinition => OrbitAnalysisParametersTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseOrbitAnalysisParameterDataTypeFactory()
		{
		}
	}
}
