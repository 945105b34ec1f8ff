/*
 * Parses the fixed-size MPC4G2 scalar row. The row is the shared static part, read by
 * Mpc4g2StaticDataRow, followed directly by a 4-byte float amplitude. The writer produces the same
 * layout, and RowSize is the static row size plus those 4 bytes.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal static class Mpc4g2ScalarDataFileRowReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType!);

    /// <summary>
    /// Represents the version of the scalar data file.
    /// </summary>
    public static readonly Version FileVersion = new(1, 0);

    /// <summary>
    /// Represents the size in bytes of a scalar row: the static part followed by the amplitude.
    /// </summary>
    public static readonly int RowSize = Mpc4g2StaticDataRow.RowSize + 4;

    /// <summary>
    /// Returns false and logs as soon as either part fails to parse. Values already parsed stay in
    /// their out parameters.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed,
                                   out Mpc4g2DataFlags flags, out float amplitude, out SeverityLevel severityLevel)
    {
        // Amplitude starts as NaN so it still has a defined value when the static part fails
        // before it is reached.
        amplitude = float.NaN;

        // The static parser returns the offset where its fields end, so the amplitude is read from
        // exactly that position.
        if (!Mpc4g2StaticDataRow.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out int offSet))
        {
            _logger.Error(@"The static part of the scalar row cannot be parsed.");
            return false;
        }

        // Amplitude
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offSet, out amplitude))
        {
            _logger.Error($@"Amplitude up to bytes offset {offSet} cannot be parsed in a buffer of size {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        return true;
    }

    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        // Reads only the amplitude, at the fixed offset Mpc4g2StaticDataRow.RowSize minus 8,
        // without parsing the static fields and without logging on failure.
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, Mpc4g2StaticDataRow.RowSize - 8, out amplitude);
    }
}
