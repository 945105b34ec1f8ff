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
    public static readonly int RowSize = sizeof(double) + HdHelper.SIZE_FLOAT_IN_BYTES + HdHelper.SIZE_BOOLEAN_IN_BYTES +
                                         HdHelper.SIZE_UINT32_IN_BYTES + (2 * sizeof(byte));
    
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        // The row starts with the speed flag, since the timestamp has already been stripped.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.RowParseError;
        }

        if (!hasSpeed)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoSpeedValue;
        }

        // The speed float follows directly after the boolean flag.
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HdHelper.SIZE_BOOLEAN_IN_BYTES, out speed))
        {
            return ParseBlockValueResult.RowParseError;
        }

        return ParseBlockValueResult.Ok;
    }
}
