/*
 * Describes and parses the fixed binary row of filtered orbit data. The row holds sampling
 * settings, speed, flags and a measurement with x and y amplitude and phase. RowSize adds up to
 * 8+4+4+1+4+4+1+16 = 42 bytes, so a buffer without the timestamp has 34 bytes. TryParseRow reads
 * those 34 bytes in order, moving a single read index. Offsets are 0 for sampling mode, 4 for
 * bandwidth, 8 for has-speed, 9 for speed, 13 for flags, 17 for has-measurement, and then 18, 22,
 * 26 and 30 for the four floats. The first field that fails stops the parse, with a log of its
 * index and the buffer length.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Generic;

/// <summary>
/// <para>File Version : <b>2.0</b></para>
/// <para>Hd file type : <b>Orbit</b></para>
/// </summary>
public static class GenericFilteredOrbitDataFile
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericFilteredOrbitDataFile));

    /// <summary>
    /// file version
    /// </summary>
    public static readonly Version FileVersion = new(2, 0);

    /// <summary>
    /// Row size <see cref="GenericFilteredOrbitDataFile"/>
    /// </summary>
    public static readonly int RowSize = sizeof(long) + // timestamp
                                               sizeof(int) + sizeof(float) + // sampling ...
                                               sizeof(bool) + sizeof(float) + sizeof(uint) + // speed validity ...
                                               sizeof(bool) + sizeof(float) + sizeof(float) + sizeof(float) + sizeof(float);
    // Measurement validity

    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
        out StandardSamplingSettings samplingSettings,
        out bool hasSpeed, out float speed,
        out GenericDataFlags flags, out bool hasMeasurement, out float xAmplitude, out float xPhase,
        out float yAmplitude, out float yPhase)
    {
        // Offset into the buffer, advanced by each field's size after a successful read.
        var readIndex = 0;

        // All outs are set first, because any check below may return early; fields past a failure
        // keep these values, and floats stay NaN rather than zero.
        samplingSettings = null;
        hasSpeed = false;
        speed = float.NaN;
        flags = default;
        xAmplitude = float.NaN;
        xPhase = float.NaN;
        yAmplitude = float.NaN;
        yPhase = float.NaN;
        hasMeasurement = false;

        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, readIndex, out var samplingMode))
        {
            _logger.Error($"Error while parse SamplingMode, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(int);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out var bandWidth))
        {
            _logger.Error($"Error while parse BandWidth, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(float);

        // Built as soon as the bandwidth is read, so a later failure still returns non-null
        // settings. The second argument is bandwidth times 2.56: bandwidth 1000 gives 2560.
        samplingSettings = new StandardSamplingSettings((SamplingMode)samplingMode, bandWidth * 2.56f, bandWidth);

        // The has-speed and has-measurement flags don't gate the reads: the floats after them are
        // parsed either way, and callers decide what to use.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, readIndex, out hasSpeed))
        {
            _logger.Error($"Error while parse HasSpeed, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out speed))
        {
            _logger.Error($"Error while parse Speed, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(float);

        // Four bytes are read as a uint and turned into the flags enum.
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, readIndex, out flags))
        {
            _logger.Error($"Error while parse Flags, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(uint);

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, readIndex, out hasMeasurement))
        {
            _logger.Error($"Error while parse HasValues, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out xAmplitude))
        {
            _logger.Error($"Error while parse XAmplitude, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out xPhase))
        {
            _logger.Error($"Error while parse XPhase, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out yAmplitude))
        {
            _logger.Error($"Error while parse YAmplitude, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        readIndex += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, readIndex, out yPhase))
        {
            _logger.Error($"Error while parse YPhase, {readIndex}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        // Reached only when all ten fields parsed; the read index is then 30, with yPhase covering
        // bytes 30 to 33.
        return true;
    }
}
