using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public interface IHdaDataStatisticsReader : IHdDataStatisticsReader
	{
	}
}
