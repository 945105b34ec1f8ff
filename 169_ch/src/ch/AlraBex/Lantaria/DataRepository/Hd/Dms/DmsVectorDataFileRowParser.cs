using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
///     Parses the rows of the dms vector data files.
/// </summary>
internal static class DmsPhasorDataRowParse
{
    /// <summary>
    /// Byte offsets within a row after the timestamp has been removed. They are valid only for
    /// FileVersion 2.0 rows.
    /// </summary>
    private const int AMPLITUDE_OFFSET = 10;
    private const int PHASE_OFFSET = 14;
    private const int FREQUENCY_OFFSET = 18;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsPhasorDataRowParse));

    /// <summary>
    ///     The file version handled by this parser.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);

    /// <summary>
    ///     Tries to parse a row.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">The row bytes without the time stamp.</param>
    /// <param name="hasSpeed">If true, has speed.</param>
    /// <param name="speed">The speed.</param>
    /// <param name="flags">The flags.</param>
    /// <param name="phasorValue">The phasor value.</param>
    /// <param name="severityLevel">The severity level.</param>
    /// <returns><c>true</c> if the row was parsed; otherwise <c>false</c>.</returns>
    public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out bool hasSpeed,
        out float speed,
        out DmsDataFlags flags,
        out LantariaPhasorValue phasorValue,
        out SeverityLevel severityLevel)
    {
        phasorValue = default;
        // The scalar part is parsed first because it reports the offset where the phasor starts,
        // so the offsets for vector rows stay in one place.
        if (!DmsStaticDataFileRowParser.TryParseRow(
                rowBytesWithoutTimestamp,
                out hasSpeed,
                out speed,
                out flags,
                out severityLevel,
                out var phasorOffset))
        {
            _logger.Error("Unable to parse the row.");
            return false;
        }

        // A row too short for the phasor at that offset fails here. phasorValue then stays default
        // and the result is false.
        if (!HdHelper.TryParsePhasorValue(rowBytesWithoutTimestamp, phasorOffset, out phasorValue))
        {
            _logger.Error(
                $"Unable to parse the phasor value at offset {phasorOffset} in a row of {rowBytesWithoutTimestamp.Length} bytes.");
            return false;
        }

        return true;
    }

    /// <summary>Tries to parse the amplitude of a row.</summary>
    /// <param name="rowBytesWithoutTimestamp">The row bytes without the time stamp.</param>
    /// <param name="amplitude">The amplitude.</param>
    /// <returns><c>true</c> if the amplitude was parsed; otherwise <c>false</c>.</returns>
    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        // Reads only the amplitude, without parsing the rest of the row.
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, AMPLITUDE_OFFSET, out amplitude);
    }

    /// <summary>Tries to parse the phase of a row.</summary>
    /// <param name="rowBytesWithoutTimestamp">The row bytes without the time stamp.</param>
    /// <param name="phase">The phase.</param>
    /// <returns><c>true</c> if the phase was parsed; otherwise <c>false</c>.</returns>
    public static bool TryParseRowPhase(byte[] rowBytesWithoutTimestamp, out float phase)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, PHASE_OFFSET, out phase);
    }

    /// <summary>Tries to parse the frequency of a row.</summary>
    /// <param name="rowBytesWithoutTimestamp">The row bytes without the time stamp.</param>
    /// <param name="frequency">The frequency.</param>
    /// <returns><c>true</c> if the frequency was parsed; otherwise <c>false</c>.</returns>
    public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimestamp, out float frequency)
    {
        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, FREQUENCY_OFFSET, out frequency);
    }
}
