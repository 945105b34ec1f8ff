/*
 * Decodes the vector-specific parts of an archived row: the fixed-size tail after the common row
 * part, and the record in the variable-size data stream. TryParseRow reads the shared part through
 * HdaAnalysisParametersFileRowReader, which also yields the variable-size offset, and then two
 * floats. TryParseVariableSizeDataRow seeks to that offset and reads four strings, turning each
 * into a unit or rectifier.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace Lantaria.DataRepository.Hd;

internal static class OrderTrackedVectorParameterArchiveItemParser
{
    private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALY = 8;

    private static readonly Logger _logger =
        LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.OrderTrackedVectorParameterArchiveItemParser");

    /// <summary>
    /// 8 bytes are added to the common row size for the amplitude and phase floats that follow the
    /// common part.
    /// </summary>
    public static readonly int RowSize = HdAnalysisParametersFileRowWriter.RowSize + 8;
    /// <summary>
    /// Callers add this count to their file position after a successful TryParseRow.
    /// </summary>
    public static readonly int ParseRowNumberOfBytesRead = HdaAnalysisParametersFileRowReader.PARSE_ROW_NUMBER_OF_BYTES_READ + 8;
    public static readonly Version FileVersion = new(2, 0);

    public static bool TryParseRow(BinaryReader binaryReader, out float amplitudeValue, out float phaseValue,
        out long positionInVariableSizeDataStream)
    {
        // Both floats start as NaN, so any early failure leaves them NaN rather than stale.
        amplitudeValue = float.NaN;
        phaseValue = float.NaN;
        if (!HdaAnalysisParametersFileRowReader.TryParseRow(binaryReader, out positionInVariableSizeDataStream))
        {
            _logger.Error("TryParseRow :: Could not parse common row part");
            return false;
        }

        // Amplitude is read before phase; the row layout depends on this order.
        if (!HdHelper.TryDeserializeFloat(binaryReader, out amplitudeValue))
        {
            _logger.Error("TryParseRow :: Could not parse amplitude value");
            return false;
        }

        if (!HdHelper.TryDeserializeFloat(binaryReader, out phaseValue))
        {
            _logger.Error("TryParseRow :: Could not parse phase value");
            return false;
        }

        return true;
    }

    public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader,
        long positionInVariableSizeDataStream, out Unit amplitudeUnit, out Rectifier amplitudeRectifier,
        out Unit phaseUnit, out Rectifier phaseRectifier)
    {
        // The seek uses an absolute offset, so wherever earlier reads left the reader has no
        // effect.
        variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        // The four names are read in a fixed order, and the && chain stops at the first string
        // that fails.
        if (HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeUnitName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeRectifierName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var phaseUnitName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var phaseRectifierName))
        {
            // A null or empty name maps to null without a lookup in Unit or Rectifier.
            amplitudeUnit = string.IsNullOrEmpty(amplitudeUnitName) ? null : Unit.Get(amplitudeUnitName);
            amplitudeRectifier = string.IsNullOrEmpty(amplitudeRectifierName)
                ? null
                : Rectifier.Get(amplitudeRectifierName);
            phaseUnit = string.IsNullOrEmpty(phaseUnitName) ? null : Unit.Get(phaseUnitName);
            phaseRectifier = string.IsNullOrEmpty(phaseRectifierName) ? null : Rectifier.Get(phaseRectifierName);
            return true;
        }

        // On failure all four outputs are cleared to null.
        amplitudeUnit = null;
        amplitudeRectifier = null;
        phaseUnit = null;
        phaseRectifier = null;
        return false;
    }
}
