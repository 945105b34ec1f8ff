using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public interface IHdfStatesWriter : IHdStatesWriter
	{
		void UpdateLeftovers(DateTime timestamp);
	}
}
