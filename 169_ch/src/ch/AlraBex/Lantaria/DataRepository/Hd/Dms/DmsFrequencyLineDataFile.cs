using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Represents a frequency line as stored in a file.
/// </summary>
/// <version major="2" minor="0" />
internal static class DmsFrequencyLineDataFile
{
    /// <summary>
    /// The supported version of the file format
    /// </summary>
    public static readonly Version FileVersion = new(2, 0);

    /// <summary>
    /// One logger for all rows of this file type.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFrequencyLineDataFile));
    
    /// <summary>
    /// Try to parse a row.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">The row to parse without the timestamp bytes.</param>
    /// <param name="hasSpeed">Rotational speed available</param>
    /// <param name="speed">Rotational speed</param>
    /// <param name="flags">Flags</param>
    /// <param name="frequencyLineValue">The frequency line value.</param>
    /// <param name="severityLevel">The severity level.</param>
    /// <returns><see langword="true"/> if the parsing succeeds; otherwise, <see langword="false"/>.</returns>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DmsDataFlags flags, out LantariaFrequencyLineValue frequencyLineValue, out SeverityLevel severityLevel)
    {
        // Set first, so the out value is defined even when the static part fails.
        frequencyLineValue = default;

        int positionInRow;

        // positionInRow is where the static part ends, so the frequency-line value is read from
        // there.
        if (!DmsStaticDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out positionInRow))
        {
            _logger.Error(LocalizedStrings.InvalidRow);
            return false;
        }

        // Fails when the row is too short to hold the amplitude and frequency after the static
        // part.
        if (!HdHelper.TryParseFrequencyLineValue(rowBytesWithoutTimestamp, positionInRow, out frequencyLineValue))
        {
            _logger.Error($"The row could not be parsed because a frequency line value was expected at position {positionInRow}, but the total block size was {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Try to parse an amplitude from a row.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">The row to parse without the timestamp bytes.</param>
    /// <param name="amplitude">The parsed amplitude.</param>
    /// <returns><see langword="true"/> if the parsing succeeds; otherwise, <see langword="false"/>.</returns>
    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        // The amplitude sits right after the static part, at offset 10 of the row once the
        // timestamp is removed. This must agree with the position TryParseRow gets from the static
        // part.
        var positionInBlock = 10;

        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInBlock, out amplitude);
    }

    /// <summary>
    /// Try to parse a frequency from a row.
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">The row to parse without the timestamp bytes.</param>
    /// <param name="frequency">The parsed frequency.</param>
    /// <returns><see langword="true"/> if the parsing succeeds; otherwise, <see langword="false"/>.</returns>
    public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimestamp, out float frequency)
    {
        // The frequency follows the 4-byte amplitude: 10 + 4 = 14.
        var positionInBlock = 14;

        return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, positionInBlock, out frequency);
    }
}
