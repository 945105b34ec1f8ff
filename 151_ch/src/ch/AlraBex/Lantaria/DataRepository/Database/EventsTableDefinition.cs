namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class EventsTableDefinition : TableDefinition
	{
		public abstract string TimestampColumnName { get; }

		public abstract string DefinitionIdColumnName { get; }
	}
}
