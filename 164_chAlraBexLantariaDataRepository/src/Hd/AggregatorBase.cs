using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal interface AggregatorBase
	{
		bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value);
	}
}
