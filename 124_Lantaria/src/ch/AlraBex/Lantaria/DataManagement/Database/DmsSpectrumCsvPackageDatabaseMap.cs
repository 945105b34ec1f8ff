using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	internal sealed class DmsSpectrumCsvPackageDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static DmsSpectrumCsvPackageDatabaseMap Instance { get; } = new DmsSpectrumCsvPackageDatabaseMap();

		protected override ITableDefinition TableDefinition => DmsSpectrumTableDefinition.Instance;

		public override IEnumerable<string> SelectFields => DmsSpectrumTableDefinition.Instance.Columns.Select(c => c.Name);

		private DmsSpectrumCsvPackageDatabaseMap()
		{
		}
	}
}
