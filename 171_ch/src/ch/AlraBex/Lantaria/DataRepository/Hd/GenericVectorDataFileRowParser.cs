/*
 * Parses version 2.0 vector rows from the bytes after the timestamp. The shared dynamic fields are
 * read first through GenericDynamicDataFileRowParser, then an amplitude and a phase float.
 * TryParseRow decodes a whole row, while TryParseRowAmplitude and TryParseRowPhase each read one
 * float at a fixed offset for callers that need a single value.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Static parser for rows of <see cref="GenericVectorDataFileDefinition"/> files, files version 2.0.
/// </summary>
internal static class GenericVectorDataFileRowParser
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericVectorDataFileRowParser));

    public static readonly Version FileVersion = new Version(2, 0);
    public static readonly int RowSize; // row size is computed below.

    static GenericVectorDataFileRowParser()
    {
        // Set in the static constructor from the dynamic row size: 18 + 4 + 4 = 26 bytes.
        RowSize = GenericDynamicDataFileRowParser.RowSize + 4 + 4;
    }

    public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out bool hasSpeed,
        out float speed,
        out GenericDataFlags flags,
        out LantariaPolarValue polarValue,
        out SeverityLevel severityLevel
    )
    {
        polarValue = default;
        if (
            !GenericDynamicDataFileRowParser.TryParseRow(
                rowBytesWithoutTimestamp,
                out hasSpeed,
                out speed,
                out flags,
                out severityLevel,
                out var arrayPosition
            )
        )
        {
            _logger.Error("Failed to parse Generic Dynamic Data file row.");
            return false;
        }

        // Reads the polar value starting where the shared fields ended, at offset 10.
        if (!HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, arrayPosition, out polarValue))
        {
            _logger.Error(
                $"Number of bytes to parse exceeds array capacity at index {arrayPosition} (array size {rowBytesWithoutTimestamp.Length})"
            );
            return false;
        }

        return true;
    }

    public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        // 18 - 8 = 10 is the end of the shared fields, which is where the amplitude sits.
        return HdHelper.TryParseFloat(
            rowBytesWithoutTimestamp,
            GenericDynamicDataFileRowParser.RowSize - 8,
            out amplitude
        );
    }

    public static bool TryParseRowPhase(byte[] rowBytesWithoutTimetamp, out float phase)
    {
        // Phase follows the amplitude, at offset 10 + 4 = 14.
        return HdHelper.TryParseFloat(
            rowBytesWithoutTimetamp,
            GenericDynamicDataFileRowParser.RowSize - 8 + sizeof(float),
            out phase
        );
    }
}
