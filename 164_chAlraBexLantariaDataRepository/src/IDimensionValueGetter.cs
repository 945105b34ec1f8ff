using System;
using ch.AlraBex.Lantaria;

internal interface IDimensionValueGetter
{
	bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimetamp, out float value);
}
