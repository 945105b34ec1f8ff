namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events
{
	public interface IEventFilterConstraint : IFilterConstraint
	{
	}
}
