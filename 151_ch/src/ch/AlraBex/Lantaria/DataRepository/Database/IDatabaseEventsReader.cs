namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseEventsReader : IEventsReader
	{
	}
}
