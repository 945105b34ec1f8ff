using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsWaveformCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsWaveformCsvPackageDatabaseMap Instance { get; } = new DmsWaveformCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsWaveformTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsWaveformTableDefinition.Instance.Columns.Select(c => c.Name);

		private DmsWaveformCsvPackageDatabaseMap()
		{
		}
	}
}
