using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Parses and describes the cartesian pair row: the static part shared with other DMS rows, then X
/// and Y as floats. RowSize 26 includes the timestamp.
/// </summary>
public static class DmsCartesianPairDataFile
{
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed,
        out DmsDataFlags flags, out LantariaCartesianValue cartesianValue, out SeverityLevel severityLevel)
    {
        // Set first so the out value is assigned on every early return.
        cartesianValue = default;

        // The static part reports where it ends, so the cartesian value is read from that offset,
        // not a fixed one.
        if (!DmsStaticDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags,
                out severityLevel, out int offset))
        {
            _logger.Error("Failed to parse the static part of the row");

            return false;
        }

        if (!HdHelper.TryParseCartesianValue(rowBytesWithoutTimestamp, offset, out cartesianValue))
        {
            _logger.Error(
                $"start offset: {offset}; " +
                $"rowBytesWithoutTimestamp.Length: {rowBytesWithoutTimestamp.Length}");

            return false;
        }

        return true;
    }

    /// <summary>
    /// y is set in advance because &amp;&amp; skips TryParseRowY when X fails, and y must still be
    /// assigned.
    /// </summary>
    public static bool TryParseRowCartesianValues(byte[] rowBytesWithoutTimestamp, out float x, out float y)
    {
        y = 0f;
        return TryParseRowX(rowBytesWithoutTimestamp, out x) && TryParseRowY(rowBytesWithoutTimestamp, out y);
    }

    /// <summary>
    /// Offset 10 must match the end of the static part as written by DmsStaticDataFileRowWriter; X
    /// and Y end at byte 18 of the row without timestamp.
    /// </summary>
    public static bool TryParseRowX(byte[] rowBytesWithoutTimestamp, out float x)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 10, out x);
    }

    public static bool TryParseRowY(byte[] rowBytesWithoutTimestamp, out float y)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 14, out y);
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsCartesianPairDataFile));

    public static readonly Version FileVersion = new Version(1, 0);

    public static readonly int RowSize = 26;
}
}
