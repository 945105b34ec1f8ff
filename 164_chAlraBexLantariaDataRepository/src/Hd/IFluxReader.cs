/*
 * Declares a try-style lookup of a float for a dimension and timestamp from a row's bytes.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal interface IFluxReader
    {
        bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimetamp, out float value);
    }
}
