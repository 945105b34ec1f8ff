namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdEventsFileReader : IEventsFileReader
	{
	}
}
