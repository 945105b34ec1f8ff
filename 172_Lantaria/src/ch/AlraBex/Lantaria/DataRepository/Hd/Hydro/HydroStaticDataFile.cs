/*
 * Decodes the fixed part of a hydro row from a byte array that excludes the timestamp. The layout
 * is a speed flag at byte 0, speed at 1, flags at 5, severity level at 9 and rotation direction at
 * 10. TryParseRow returns the offset just past this part, so callers can read further fields
 * appended after it. RowSize counts a double-sized slot plus these 11 bytes, giving 8+4+1+4+1+1 =
 * 19.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Data file of the HD file for hydro rows.
/// </summary>
internal static class HydroStaticDataFile
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroStaticDataFile));

    /// <summary>
    /// The number of bytes of a single row.
    /// </summary>
    public static readonly int RowSize = sizeof(double) + sizeof(float) + sizeof(bool) +
                                         sizeof(uint) + (2 * sizeof(byte));
    
    /// <summary>
    /// Reads only the first five bytes and gives a three-way result. The result is ParseError when
    /// either read fails and NoValue, with NaN, when the flag is false. It is Success otherwise.
    /// </summary>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }

        if (!hasSpeed)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, sizeof(bool), out speed))
        {
            return ParseBlockValueResult.ParseError;
        }

        return ParseBlockValueResult.Success;
    }

    /// <summary>
    /// Reads every field in order, advancing readIndex by each field size. It stops at the first
    /// unreadable field, logs its offset and returns false. Unlike TryParseRowSpeed, it reads the
    /// speed even when the flag is false.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DataFlags flags, out SeverityLevel severityLevel, out RotationDirection rotationDirection, out int readIndex)
    {
        // Defaults ensure every out value is assigned if parsing stops early.
        speed = float.NaN;
        flags = DataFlags.None;
        severityLevel = default;
        rotationDirection = default;
        readIndex = 0;

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, readIndex, out hasSpeed))
        {
            _logger.Error($"Error reading HasSpeed from row at index {readIndex}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        readIndex += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out speed))
        {
            _logger.Error($"Error reading Speed from row at index {readIndex}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        readIndex += sizeof(float);

        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, readIndex, out flags))
        {
            _logger.Error($"Error reading Flags from row at index {readIndex}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        readIndex += sizeof(uint);

        if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, readIndex, out severityLevel))
        {
            _logger.Error($"Error reading SeverityLevel from row at index {readIndex}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        readIndex += sizeof(byte);

        if (!HdHelper.TryParseEnumFromByte(rowBytesWithoutTimestamp, readIndex, out rotationDirection))
        {
            _logger.Error($"Error reading RotationDirection from row at index {readIndex}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        // On success readIndex is 11, the same offset as RowSize - 8 used for the value that
        // follows this part.
        readIndex += sizeof(byte);
        return true;
    }
}
