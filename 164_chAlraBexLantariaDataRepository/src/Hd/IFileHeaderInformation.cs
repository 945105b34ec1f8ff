using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IFileHeaderInformation
	{
		Guid HeaderTypeIdentifier { get; }

		int HeaderSize { get; }
	}
}
