/*
 * Describes the binary row of Cartesian pair data: the fields of the shared dynamic row parser,
 * followed by two floats, x and then y. TryParseRow reads the whole row. The shared parser handles
 * the leading fields and reports where they end, and HdHelper then reads the coordinate pair from
 * that index. The X and Y helpers read one float each at a fixed offset, so callers that need only
 * coordinates skip the leading fields. All parsers take a buffer that excludes the leading long
 * timestamp.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Generic;
using System;

/// <summary>
/// <para>File Version : <b>2.0</b></para>
/// <para>Hd file type : <b>Cartesian</b></para>
/// </summary>
public static class GenericCartesianPairDataFile
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericCartesianPairDataFile));

    /// <summary>
    /// file version
    /// </summary>
    public static readonly Version FileVersion = new(2, 0);

    /// <summary>
    /// Row size <see cref="GenericCartesianPairDataFile"/>
    /// </summary>
    public static readonly int RowSize = GenericDynamicDataFileRowParser.RowSize
                                               + sizeof(float) + sizeof(float); // x y

    /// <summary>
    /// Fills speed, flags and severity from the shared parser, then the coordinates; returns false
    /// and logs at the first part that fails.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
        out bool hasSpeed, out float speed,
        out GenericDataFlags flags, out LantariaCartesianValue cartesianValue, out SeverityLevel severityLevel)
    {
        // Out parameters must be assigned before the early return below, so the value starts as
        // default.
        cartesianValue = default;

        if (!GenericDynamicDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp,
                out hasSpeed, out speed,
                out flags, out severityLevel, out var startByteIndexForRowValues))
        {
            _logger.Error("Error while parse Orbit file values");
            return false;
        }

        // Coordinates begin exactly where the shared parser stopped, so a change to the shared
        // layout moves them automatically here, though not in the fixed-offset helpers below.
        if (!HdHelper.TryParseCartesianValue(rowBytesWithoutTimestamp, startByteIndexForRowValues, out cartesianValue))
        {
            _logger.Error($"Error while parse XY values, {startByteIndexForRowValues}>{rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    public static bool TryParseRowCartesianValues(byte[] rowBytesWithoutTimestamp,
        out float x, out float y)
    {
        // The && short-circuits when x fails, so y would be left unassigned without this default.
        y = default;
        return TryParseRowX(rowBytesWithoutTimestamp, out x) &&
               TryParseRowY(rowBytesWithoutTimestamp, out y);
    }

    /// <summary>
    /// The shared RowSize counts the 8-byte timestamp, which this buffer lacks, so x sits at that
    /// size minus 8; for a shared size of N, x is at N-8.
    /// </summary>
    public static bool TryParseRowX(byte[] rowBytesWithoutTimestamp, out float x)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp,
            GenericDynamicDataFileRowParser.RowSize - sizeof(long), out x);
    }

    /// <summary>
    /// y follows x directly: for a shared size of N, y is at N-8+4 = N-4.
    /// </summary>
    public static bool TryParseRowY(byte[] rowBytesWithoutTimetamp, out float y)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimetamp,
            GenericDynamicDataFileRowParser.RowSize - sizeof(long) + sizeof(float), out y);
    }
}
