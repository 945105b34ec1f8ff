using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public abstract partial class CsvTransferablePackageDefinitionDatabaseMap : ICsvTransferablePackageDefinitionDatabaseMap
	{
		protected abstract ITableDefinition TableDefinition { get; }

		public string TableName => TableDefinition.TableName;

		public abstract IEnumerable<string> SelectFields { get; }
	}
}
