using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Parser for dms vector or scalar data.
/// </summary>
internal static class DmsStaticDataFileRowParser
{
    /// <summary>
    /// Tries to parse the binary row and extract the values except the timestamps.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">Row to extract the values from. The timestamps must be removed.</param>
    /// <param name="hasSpeed">Has speed?</param>
    /// <param name="speed">Speed value.</param>
    /// <param name="flags">Dms item flags.</param>
    /// <param name="severityLevel">The severity level.</param>
    /// <param name="arrayPosition">The resulting last position in the byte array. Should be the index of the first byte after the last parsed item.</param>
    /// <remarks>
    /// The nomenclature of position shows whether the bytes are inclusive or exclusive. <br/>
    /// So for example:
    /// <list type="bullet">
    /// <item><description><paramref name="arrayPosition"/> = exclusive (first byte after the last byte that we have parsed)</description></item>
    /// </list>
    /// </remarks>
    /// <returns><see langword="true"/> on success, <see langword="false"/> otherwise</returns>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DmsDataFlags flags, out SeverityLevel severityLevel, out int arrayPosition)
    {
        // Tracks the read position; each field advances it by its serialized length so later
        // fields stay aligned.
        arrayPosition = 0; // In the array, to next position we must read

        // Outputs get defaults first so they hold known values when parsing stops early.
        speed = float.NaN;
        flags = DmsDataFlags.None;
        severityLevel = default;

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, arrayPosition, out hasSpeed))
        {
            _logger.Error($"Error parsing hasSpeed in {nameof(DmsVectorDataFileDefinition)}, buffer position:{arrayPosition} row size:{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        arrayPosition += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out speed))
        {
            _logger.Error($"Error parsing speed in {nameof(DmsVectorDataFileDefinition)}, buffer position:{arrayPosition} row size:{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        arrayPosition += sizeof(float);

        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags))
        {
            _logger.Error($"Error parsing flags in {nameof(DmsVectorDataFileDefinition)}, buffer position:{arrayPosition} row size:{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        arrayPosition += sizeof(uint);

        if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel))
        {
            _logger.Error($"Error parsing severity level in {nameof(DmsVectorDataFileDefinition)}, buffer position:{arrayPosition} row size:{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        // Severity level takes one byte; the position now points at the first type-specific field.
        arrayPosition += sizeof(byte);

        return true;
    }

    /// <summary>
    /// Tries to parse the row and give back the speed.
    /// </summary>
    /// <remarks>This method will never return "<see cref="ParseBlockValueResult.NotFoundForTimeRange"/>".</remarks>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        // Reads only the fields it needs at fixed offsets: the speed flag at 0 and the speed float
        // right after it at 1.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }

        // A row without speed is reported separately from a parse error so callers can tell the
        // two apart.
        if (!hasSpeed)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 1, out speed))
        {
            return ParseBlockValueResult.ParseError;
        }

        return ParseBlockValueResult.Success;
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsStaticDataFileRowParser));
}
