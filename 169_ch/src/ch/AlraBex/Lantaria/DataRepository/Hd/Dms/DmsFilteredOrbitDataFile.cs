using System;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Parses filtered orbit rows: speed flag, speed, flags, measurement flag, then X and Y amplitude
/// and phase.
/// </summary>
public static class DmsFilteredOrbitDataFile
{
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed,
        out DmsDataFlags flags, out bool hasMeasurement, out float xAmplitude, out float xPhase, out float yAmplitude,
        out float yPhase)
    {
        // Offsets are relative to the row without the timestamp; the fields take 1+4+4+1+16 = 26
        // bytes, which leaves 8 of the 34 for the timestamp.
        int offset = 0;

        // All outputs get a value first because any step may return early; floats default to NaN
        // so a partial row is not mistaken for real zeros.
        speed = float.NaN;
        flags = default;
        xAmplitude = float.NaN;
        xPhase = float.NaN;
        yAmplitude = float.NaN;
        yPhase = float.NaN;
        hasMeasurement = false;

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasSpeed))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out speed))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(float);

        // Flags are stored as a uint and turned into the enum here.
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, offset, out flags))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(uint);

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasMeasurement))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out xAmplitude))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out xPhase))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out yAmplitude))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        offset += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out yPhase))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        // Values are returned even when hasMeasurement is false; the caller decides how to treat
        // them.
        return true;
    }

    /// <summary>
    /// Bumping this version changes which files the definition accepts.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFilteredOrbitDataFile));
}
}
