namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Data
{
	public interface IDataFilterConstraint : IFilterConstraint
	{
	}
}
