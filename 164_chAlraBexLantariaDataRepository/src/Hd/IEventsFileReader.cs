using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IEventsFileReader : IHdEventsReader
	{
		ILantariaEventItem CurrentItem { get; }
	}
}
