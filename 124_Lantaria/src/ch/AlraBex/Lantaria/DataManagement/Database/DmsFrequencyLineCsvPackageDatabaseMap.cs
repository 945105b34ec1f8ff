using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsFrequencyLineCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsFrequencyLineCsvPackageDatabaseMap Instance { get; } = new DmsFrequencyLineCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsFrequencyLineDataTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsFrequencyLineDataTableDefinition.Instance.Columns.Select(c => c.Name);

		private DmsFrequencyLineCsvPackageDatabaseMap()
		{
		}
	}
}
