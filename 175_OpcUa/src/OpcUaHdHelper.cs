/*
 * Decodes the four-byte OPC UA quality status code at a given offset in a row buffer. When
 * BitConverter reports an out-of-range index, it logs and returns false instead of throwing.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;

using System;

internal static class OpcUaHdHelper
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaQuality));

    public static bool TryParseOpcUaQuality(byte[] array, int startIndex, out OpcUaQuality opcQuality)
    {
        // When false is returned, opcQuality stays at its default value.
        opcQuality = default;
        try
        {
            var value = BitConverter.ToUInt32(array, startIndex);
            opcQuality = new OpcUaQuality(value);
            return true;
        }
        catch (ArgumentOutOfRangeException ex)
        {
            _logger.Error(ex, $"Exception while parsing OpcUaQuality start index '{startIndex}' rowByte count '{array.Length}'");
            return false;
        }
    }
}
