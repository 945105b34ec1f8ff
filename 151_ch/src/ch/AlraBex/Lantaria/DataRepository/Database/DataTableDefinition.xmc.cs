namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract partial class DataTableDefinition
	{
		public virtual IEnumerable<ForeignKeyConstraint> ForeignKeyConstrainsts => Enumerable.Empty<ForeignKeyConstraint>();
	}
}
