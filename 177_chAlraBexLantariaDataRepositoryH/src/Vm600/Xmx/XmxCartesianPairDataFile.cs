using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// Row layout of cartesian-pair files: the static row part, then the X and Y floats, in that order.
/// </summary>
public static class XmxCartesianPairDataFile
{
    /// <summary>
    /// The version of the data file.
    /// </summary>
    public static readonly Version FileVersion = new(1, 0);

    /// <summary>
    /// The size of one item row, in bytes.
    /// </summary>
    public static readonly int RowSize = XmxStaticDataFile.RowSize + 2 * sizeof(float);

    /// <summary>
    /// The logger instance.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxCartesianPairDataFile));

    /// <summary>
    /// Tries to parse a compact item row to build a <see cref="LantariaDataItem" />.
    /// </summary>
    /// <param name = "rowBytesWithoutTimestamp">The counter row, without the first timestamp part.</param>
    /// <param name = "hasSpeed">True if speed is available.</param>
    /// <param name = "speed">The rotation speed (rpm).</param>
    /// <param name = "flags">The item flags.</param>
    /// <param name = "cartesianValue">The cartesian value.</param>
    /// <param name = "severityLevel">The severity level.</param>
    /// <returns><b>True</b> if the counter row has been successfully parsed.</returns>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out XmxDataFlags flags, 
                                out LantariaCartesianValue cartesianValue, out SeverityLevel severityLevel)
    {
        // Set before the first early return, because an out parameter must be assigned on every
        // path.
        cartesianValue = default;
        // The static part is parsed first because it reports the offset where the X/Y pair starts.
        if (!XmxStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var offset))
        {
            _logger.Error($"Parsing of {nameof(XmxStaticDataFile)} row failed.");
            return false;
        }

        // Reads the pair at the offset left by the static part, so any change to the static layout
        // moves X and Y with it.
        if (!HdHelper.TryParseCartesianValue(rowBytesWithoutTimestamp, offset, out cartesianValue))
        {
            _logger.Error($"Parsing of {nameof(cartesianValue)} failed, " +
                       $"start offset is {offset}, row size is {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Tries to parse the X and Y values of a cartesian value row.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">The counter row, without the first timestamp part.</param>
    /// <param name="x">The parsed X value.</param>
    /// <param name="y">The parsed Y value.</param>
    public static bool TryParseRowCartesianValues(byte[] rowBytesWithoutTimestamp, out float x, out float y)
    {
        // Assigned first because && skips the Y read when X fails, and y must still be set.
        y = 0;
        return TryParseRowX(rowBytesWithoutTimestamp, out x) && TryParseRowY(rowBytesWithoutTimestamp, out y);
    }

    /// <summary>
    /// Reads X directly, without parsing the static part, at XmxStaticDataFile.RowSize minus eight
    /// bytes of the timestamp-less row.
    /// </summary>
    public static bool TryParseRowX(byte[] rowBytesWithoutTimestamp, out float x)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - sizeof(double), out x);
    }

    /// <summary>
    /// Reads Y four bytes (one float) after the X position.
    /// </summary>
    public static bool TryParseRowY(byte[] rowBytesWithoutTimestamp, out float y)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, XmxStaticDataFile.RowSize - sizeof(double) + sizeof(float), out y);
    }
}
