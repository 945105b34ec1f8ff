namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class DataTableDefinition : TableDefinition
	{
		public abstract string TimestampColumnName { get; }
	}
}
