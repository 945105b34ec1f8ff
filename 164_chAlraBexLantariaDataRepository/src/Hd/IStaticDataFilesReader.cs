using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IStaticDataFilesReader : IHdDataFilesReader
	{
		bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value);
	}
}
