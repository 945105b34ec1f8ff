using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Parser for dms vector data.
/// </summary>
internal static class DmsVectorDataFileRowParser
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsVectorDataFileRowParser));

    public static readonly Version FileVersion = new Version(2, 0);

    /// <summary>
    /// Tries to parse the binary row and extract the values except the timestamps.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">Row to extract the values from. The timestamps must be removed.</param>
    /// <param name="hasSpeed">Has speed?</param>
    /// <param name="speed">Speed value.</param>
    /// <param name="flags">Dms item flags.</param>
    /// <param name="polarValue">Amplitude value.</param>
    /// <param name="severityLevel">The severity level.</param>
    /// <returns><see langword="true"/> on success, <see langword="false"/> otherwise</returns>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DmsDataFlags flags, out LantariaPolarValue polarValue, out SeverityLevel severityLevel)
    {
        polarValue = default;

        if (!DmsStaticDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var arrayPosition))
        {
            _logger.Error("Failed to parse static data file data.");
            return false;
        }

        // The polar value follows the common fields, starting where the shared parser stopped.
        if (!HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, arrayPosition, out polarValue))
        {
            _logger.Error($"Error parsing amplitude in {nameof(DmsVectorDataFileDefinition)}, buffer position:{arrayPosition} row size:{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Tries to parse the row and give back the amplitude.
    /// </summary>
    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        // Offset 10 is one bool, one float, one uint and one byte past the start: 1 + 4 + 4 + 1.
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 10, out amplitude);
    }

    /// <summary>
    /// Tries to parse the row and give back the phase.
    /// </summary>
    public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
    {
        // Phase follows the 4-byte amplitude, so 10 + 4 = 14.
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 14, out phase);
    }
}
