using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdEventsFileCounterReader : IHdFilesReader, IDisposable
	{
		long Count();
	}
}
