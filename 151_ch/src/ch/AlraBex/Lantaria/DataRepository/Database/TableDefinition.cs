namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract partial class TableDefinition
	{
		public abstract string TableName { get; }

		public abstract string IdColumnName { get; }

		public abstract string RevisionColumnName { get; }

		public abstract Type EntityType { get; }
	}
}
