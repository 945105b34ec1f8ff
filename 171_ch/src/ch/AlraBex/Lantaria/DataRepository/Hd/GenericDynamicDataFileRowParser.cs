/*
 * Decodes the fields shared by generic dynamic rows from the bytes that follow a row's timestamp.
 * They are a 1-byte speed flag, a float speed, a uint flags word and a 1-byte severity, in the
 * order GenericStaticDataFileRowWriter writes them. TryParseRow reads all four and reports where
 * it stopped, so a caller such as GenericVectorDataFileRowParser can continue with its own fields;
 * TryParseRowSpeed reads only the speed.
 */
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class GenericDynamicDataFileRowParser
{
    /// <summary>
    /// The total is 18 bytes, and the last 10 (1+4+4+1) are the fields TryParseRow reads. RowSize
    /// minus 8 is therefore the offset just past them.
    /// </summary>
    public static readonly int RowSize = 8 + 1 + 4 + 4 + 1;

    public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out bool hasSpeed,
        out float speed,
        out GenericDataFlags flags,
        out SeverityLevel severityLevel,
        out int arrayPosition
    )
    {
        // Outputs are set to defaults first, so on a failure callers see a NaN speed, no flags and
        // the default severity.
        arrayPosition = 0;
        speed = float.NaN;
        flags = GenericDataFlags.None;
        severityLevel = default;

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, arrayPosition, out hasSpeed))
        {
            _logger.Error(
                $"Number of bytes to parse exceeds array capacity at index {arrayPosition} (array size {rowBytesWithoutTimestamp.Length})"
            );
            return false;
        }
        ++arrayPosition;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out speed))
        {
            _logger.Error(
                $"Number of bytes to parse exceeds array capacity at index {arrayPosition} (array size {rowBytesWithoutTimestamp.Length})"
            );
            return false;
        }
        arrayPosition += sizeof(float);

        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags))
        {
            _logger.Error(
                $"Number of bytes to parse exceeds array capacity at index {arrayPosition} (array size {rowBytesWithoutTimestamp.Length})"
            );
            return false;
        }
        arrayPosition += sizeof(uint);

        if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel))
        {
            _logger.Error(
                $"Number of bytes to parse exceeds array capacity at index {arrayPosition} (array size {rowBytesWithoutTimestamp.Length})"
            );
            return false;
        }
        // On success arrayPosition is 10, where a caller's extra fields begin.
        ++arrayPosition;
        return true;
    }

    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }

        // When the flag is false the float is not read. NoValue keeps this case apart from a parse
        // error.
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

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericDynamicDataFileRowParser));
}
