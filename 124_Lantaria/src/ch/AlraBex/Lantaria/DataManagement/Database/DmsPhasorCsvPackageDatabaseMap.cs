using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsPhasorCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsPhasorCsvPackageDatabaseMap Instance { get; } = new DmsPhasorCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsPhasorDataTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsPhasorDataTableDefinition.Instance.Columns.Select(c => c.Name);

		private DmsPhasorCsvPackageDatabaseMap()
		{
		}
	}
}
