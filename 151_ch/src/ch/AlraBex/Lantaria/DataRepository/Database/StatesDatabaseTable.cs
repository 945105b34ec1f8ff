namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal class StatesDatabaseTable
	{
		public StateLogsDatabaseQueryBuilder QueryBuilder { get; }

		public StatesDatabaseTable(StateLogsDatabaseQueryBuilder queryBuilder)
		{
			if (queryBuilder == null)
			{
				throw new ArgumentNullException(nameof(queryBuilder));
			}
			QueryBuilder = queryBuilder;
		}
	}
}
