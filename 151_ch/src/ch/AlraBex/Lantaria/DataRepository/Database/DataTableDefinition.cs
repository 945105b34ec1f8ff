namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract partial class DataTableDefinition : TableDefinition
	{
		public abstract string TimestampColumnName { get; }
	}
}
