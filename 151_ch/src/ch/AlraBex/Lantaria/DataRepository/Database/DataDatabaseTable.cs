using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class DataDatabaseTable
	{
		public QueryBuilder<DataFilterWrapper, ILantariaDataItemIdentifier> QueryBuilder { get; }

		public DataTableDefinition TableDefinition { get; }

		public DataDatabaseTable(QueryBuilder<DataFilterWrapper, ILantariaDataItemIdentifier> queryBuilder, DataTableDefinition tableDefinition)
		{
			if (queryBuilder == null)
			{
				throw new ArgumentNullException(nameof(queryBuilder));
			}
			if (tableDefinition == null)
			{
				throw new ArgumentNullException(nameof(tableDefinition));
			}
			QueryBuilder = queryBuilder;
			TableDefinition = tableDefinition;
		}
	}
}
