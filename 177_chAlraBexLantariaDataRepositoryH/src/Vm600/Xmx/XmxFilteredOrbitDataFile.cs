using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// Row layout of filtered-orbit files. The fields are written in a flat order, with no shared
/// static part.
/// </summary>
public static class XmxFilteredOrbitDataFile
{
    /// <summary>
    /// The version of the data file.
    /// </summary>
    public static readonly Version FileVersion = new(1, 0);

    /// <summary>
    /// The size of one item row, in bytes.
    /// </summary>
    public static readonly int RowSize = sizeof(long) + // timestamp
                                       sizeof(bool) + // hasSpeed
                                       sizeof(float) + // speed
                                       sizeof(XmxDataFlags) + // flags
                                       sizeof(bool) + // hasMeasurement
                                       sizeof(float) + // xAmplitude
                                       sizeof(float) + // xPhase
                                       sizeof(float) + // yAmplitude
                                       sizeof(float); // yPhase

    /// <summary>
    /// The logger instance.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxFilteredOrbitDataFile));

    /// <summary>
    /// Tries to parse a counter file row to build a <see cref="XmxFilteredOrbitDataItem" />.
    /// </summary>
    /// <param name = "rowBytesWithoutTimestamp">The counter row, without the first timestamp part.</param>
    /// <param name = "hasSpeed">True if speed is available.</param>
    /// <param name = "speed">The turbo-machinery speed.</param>
    /// <param name = "flags">The item flags.</param>
    /// <param name = "hasMeasurement">True if the measurement is available.</param>
    /// <param name = "xAmplitude">The X channel amplitude.</param>
    /// <param name = "xPhase">The X channel phase.</param>
    /// <param name = "yAmplitude">The Y channel amplitude.</param>
    /// <param name = "yPhase">The Y channel phase.</param>
    /// <returns><b>True</b> if the trend row has been successfully parsed.</returns>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out XmxDataFlags flags,
                                 out bool hasMeasurement,
                                 out float xAmplitude, out float xPhase, out float yAmplitude, out float yPhase)
    {
        // Offsets are relative to the row without its timestamp. hasSpeed is at 0, speed at 1, and
        // the flags at 5.
        var offset = 0;
        // Defaults are set up front so every early return leaves the out values assigned. The
        // floats fall back to NaN.
        speed = float.NaN;
        flags = 0;
        xAmplitude = float.NaN;
        xPhase = float.NaN;
        yAmplitude = float.NaN;
        yPhase = float.NaN;
        hasMeasurement = false;

        // Each step reads at the current offset and then advances by that field's size. Reordering
        // the steps breaks every later offset.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasSpeed))
        {
            _logger.Error($"Parsing of {nameof(hasSpeed)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out speed))
        {
            _logger.Error($"Parsing of {nameof(speed)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(float);

        // Flags are read as an unsigned integer, matching the uint the writer emits.
        if (!HdHelper.TryParseEnumFromUInt<XmxDataFlags>(rowBytesWithoutTimestamp, offset, out flags))
        {
            _logger.Error($"Parsing of {nameof(flags)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(XmxDataFlags);

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasMeasurement))
        {
            _logger.Error($"Parsing of {nameof(hasMeasurement)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(bool);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out xAmplitude))
        {
            _logger.Error($"Parsing of {nameof(xAmplitude)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out xPhase))
        {
            _logger.Error($"Parsing of {nameof(xPhase)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out yAmplitude))
        {
            _logger.Error($"Parsing of {nameof(yAmplitude)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        offset += sizeof(float);

        // The last field needs no offset advance.
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out yPhase))
        {
            _logger.Error($"Parsing of {nameof(yPhase)} failed, offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        return true;
    }
}
