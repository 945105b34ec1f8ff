namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.States
{
	public interface IStatesFilterConstraint : IFilterConstraint
	{
	}
}
