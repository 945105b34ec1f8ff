using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsScalarCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsScalarCsvPackageDatabaseMap Instance { get; } = new DmsScalarCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsScalarDataTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsScalarDataTableDefinition.Instance.Columns.Select(c => c.Name);

		private DmsScalarCsvPackageDatabaseMap()
		{
		}
	}
}
