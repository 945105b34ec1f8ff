using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataCounterFileReader : IHdFilesReader, IDisposable
	{
		long Count();
	}
}
