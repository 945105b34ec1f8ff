/*
 * Parses the part of a static row after the timestamp: a one-byte speed-present flag, a float
 * speed, a uint flags word and a severity byte, at fixed offsets. TryParseRow reads all four in
 * order, logs and returns false at the first field that fails, and reports the bytes consumed
 * through arrayPosition. TryParseRowSpeed reads only the flag and, when it is set, the speed.
 */
using ch.AlraBex.Lantaria.Data.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

internal class CmStaticDataFileRowReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CmStaticDataFileRowReader));

    public static readonly int RowSize = 18;

    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DataFlags flags, out SeverityLevel severityLevel, out int arrayPosition)
    {
        // Outputs start at defaults, so any field after a failing one keeps NaN, zero or its
        // default value.
        arrayPosition = 0;

        speed = float.NaN;
        flags = 0;
        severityLevel = default;

        if (HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, arrayPosition, out hasSpeed) == false)
        {
            _logger.Error($"Could not parse boolean value from {arrayPosition} in {rowBytesWithoutTimestamp.Length}-bytes array");
            return false;
        }
        arrayPosition += sizeof(bool);

        if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out speed) == false)
        {
            _logger.Error($"Could not parse float value from {arrayPosition} in {rowBytesWithoutTimestamp.Length}-bytes array");
            return false;
        }
        arrayPosition += sizeof(float);

        if (HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags) == false)
        {
            _logger.Error($"Could not parse enum value from {arrayPosition} in {rowBytesWithoutTimestamp.Length}-bytes array");
            return false;
        }
        arrayPosition += sizeof(uint);

        if (HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel) == false)
        {
            _logger.Error($"Could not parse severity level value from {arrayPosition} in {rowBytesWithoutTimestamp.Length}-bytes array");
            return false;
        }
        arrayPosition += sizeof(byte);

        // On success arrayPosition is 1 + 4 + 4 + 1 = 10.
        return true;
    }

    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        if (HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed) == false)
        {
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }
        // A row without speed yields NoValue rather than an error, and the float is never read.
        if (hasSpeed == false)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }
        // Offset 1 is just past the one-byte flag, matching TryParseRow's layout.
        if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 1, out speed) == false)
        {
            return ParseBlockValueResult.ParseError;
        }
        return ParseBlockValueResult.Success;
    }
}
