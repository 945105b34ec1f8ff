namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdEventsReader : ch.AlraBex.Lantaria.DataRepository.IEventsReader
	{
	}
}
