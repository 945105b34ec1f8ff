using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsVectorCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsVectorCsvPackageDatabaseMap Instance { get; } = new DmsVectorCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsVectorDataTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsVectorDataTableDefinition.Instance.Columns.Select(c => c.Name);

		private DmsVectorCsvPackageDatabaseMap()
		{
		}
	}
}
