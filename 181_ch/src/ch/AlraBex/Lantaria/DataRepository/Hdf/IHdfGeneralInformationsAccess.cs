using System;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public interface IHdfGeneralInformationsAccess : IHdGeneralInformationsAccess
	{
		DateTime LastKnownServerTime { get; set; }
	}
}
