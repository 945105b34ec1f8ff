using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public partial interface IHdaGeneralInformationsAccess
	{
		DateTime CopyRangeFrom { get; }

		DateTime CopyRangeTo { get; }
	}
}
