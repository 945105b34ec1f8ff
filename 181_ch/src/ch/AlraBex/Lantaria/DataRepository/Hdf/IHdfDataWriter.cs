using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfDataWriter : IHdDataWriter
	{
	}
}
