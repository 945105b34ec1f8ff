using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Data file of the HD file for hydro scalar rows.
/// </summary>
public static class HydroScalarDataFile
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroScalarDataFile));

    #region public methods

    /// <summary>
    /// The file version of the data file.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);

    /// <summary>
    /// The number of bytes of a single row.
    /// </summary>
    public static readonly int RowSize = HydroStaticDataFile.RowSize + sizeof(float);

    #endregion

    #region public static methods

    /// <summary>
    /// Try to parse a row and extract all values contained.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed,
        out DataFlags flags, out float amplitude, out SeverityLevel severityLevel,
        out RotationDirection rotationDirection)
    {
        // Amplitude is preset to NaN, so it holds NaN if the static part fails to parse.
        amplitude = float.NaN;

        // The static part gives back the offset where it stopped, and the amplitude is read from
        // exactly there.
        if (!HydroStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags,
                out severityLevel, out rotationDirection, out int offset))
        {
            _logger.Error("TryParseRow failed to parse HydroStaticDataFile.");
            return false;
        }

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out amplitude))
        {
            _logger.Error($"TryParseRow failed to parse amplitude value, Offset={offset}, rowBytes.Length={rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Parse a row and extract it's amplitude value.
    /// </summary>
    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        // The amplitude offset is worked out as the static row size minus 8, so this must stay in
        // step with the offset that TryParseRow uses.
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, HydroStaticDataFile.RowSize - 8, out amplitude);
    }

    #endregion
}
