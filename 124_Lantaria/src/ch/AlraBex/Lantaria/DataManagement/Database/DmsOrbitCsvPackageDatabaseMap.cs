using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsOrbitCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsOrbitCsvPackageDatabaseMap Instance { get; } = new DmsOrbitCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsOrbitViewDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsOrbitViewDefinition.Instance.Columns.Select(c => c.Name);

		private DmsOrbitCsvPackageDatabaseMap()
		{
		}
	}
}
