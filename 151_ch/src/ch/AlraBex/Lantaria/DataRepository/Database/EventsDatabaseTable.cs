namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal class EventsDatabaseTable
	{
		public EventsQueryBuilder QueryBuilder { get; }

		public EventsTableDefinition TableDefinition { get; }

		public EventsDatabaseTable(EventsQueryBuilder queryBuilder, EventsTableDefinition tableDefinition)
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
