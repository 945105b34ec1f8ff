using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DatabaseGeneralInformationDataTypeFactory : CsvTransferablePackageDefinitionDatabaseMap
	{
		private static readonly string[] m_selectFields = { "*" };

		public static DatabaseGeneralInformationDataTypeFactory Instance { get; } = new DatabaseGeneralInformationDataTypeFactory();

		protected override ITableDefinition TableDefinition => GeneralInformationTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => m_selectFields;

		private DatabaseGeneralInformationDataTypeFactory()
		{
		}
	}
}
