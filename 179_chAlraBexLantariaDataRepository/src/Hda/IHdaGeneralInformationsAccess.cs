using System;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public partial interface IHdaGeneralInformationsAccess : IHdGeneralInformationsAccess
	{
		DateTime CreationTime { get; set; }
	}
}
