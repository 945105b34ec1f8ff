namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseStatesAccess : IStatesAccess
	{
		IEnumerable<StatesTableDefinition> StatesTableDefinitions { get; }
	}
}
