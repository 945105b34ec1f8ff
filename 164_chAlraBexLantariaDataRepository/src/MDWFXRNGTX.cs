using System;
using ch.AlraBex.Lantaria;

internal interface MDWFXRNGTX
{
	bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimetamp, out float value);
}
