using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public partial interface IHdaGeneralInformationsAccess : IGeneralInformationsAccess
	{
		DateTime CreationTime { get; set; }
	}
}
