/*
 * Decodes the waveform-specific parts of an archived order-tracked row. TryParseRow lets
 * HdSpeedAndSsiAnalysisParametersFile read the shared speed, sampling and synchronization part,
 * which yields the variable-size offset, and then reads two initial x-value floats.
 * TryParseVariableSizeDataRow seeks to that offset. It hands the speed unit and rectifier to the
 * same shared helper, then reads the amplitude unit and rectifier names and a length-prefixed
 * float array.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace Lantaria.DataRepository.Hd;

internal static class OrderTrackedWaveformParameterArchiveItemParser
{
    private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALY = 8;

    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.OrderTrackedWaveformParameterArchiveItemParser");

    /// <summary>
    /// The 8 extra bytes cover the two initial x-value floats read after the common part.
    /// </summary>
    public static readonly int RowSize = HdaDynamicAnalysisParametersFileRowWriter.RowSize + PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALY;
    /// <summary>
    /// Callers add this count to their file position after a successful TryParseRow.
    /// </summary>
    public static readonly int ParseRowNumberOfBytesRead = HdSpeedAndSsiAnalysisParametersFile.PARSE_ROW_NUMBER_OF_BYTES_READ + PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALY;
    public static readonly Version FileVersion = new Version(2, 0);

    public static bool TryParseRow(BinaryReader binaryReader, out float speedValue,
        out ISamplingSettings samplingSettings, out int synchronizationIndex,
        out float initialFixedFrequencyXValue, out float initialOrderTrackedXValue,
        out long positionInVariableSizeDataStream)
    {
        // Only these two outputs are preset; the others are assigned by the common parse that
        // follows.
        initialFixedFrequencyXValue = float.NaN;
        initialOrderTrackedXValue = float.NaN;
        // The common part is read first because it holds the offset into the variable-size stream
        // as well as speed, sampling settings and synchronization index.
        if (!HdSpeedAndSsiAnalysisParametersFile.TryParseRow(binaryReader, out positionInVariableSizeDataStream,
                out samplingSettings, out synchronizationIndex, out speedValue))
        {
            _logger.Error("TryParseRow :: Could not parse common row part");
            return false;
        }

        // The fixed-frequency x-value precedes the order-tracked one in the row layout.
        if (!HdHelper.TryDeserializeFloat(binaryReader, out initialFixedFrequencyXValue))
        {
            _logger.Error("TryParseRow :: Could not parse initial fixed frequency x-value");
            return false;
        }

        if (!HdHelper.TryDeserializeFloat(binaryReader, out initialOrderTrackedXValue))
        {
            _logger.Error("TryParseRow :: Could not parse initial order tracked x-value");
            return false;
        }

        return true;
    }

    public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader,
        long positionInVariableSizeDataStream, out Unit speedUnit, out Rectifier speedRectifier, out Unit amplitudeUnit,
        out Rectifier amplitudeRectifier, out float[] amplitudeValues)
    {
        // The position is set here and also passed to the shared helper, so reading starts at the
        // row's record whatever the reader's prior position.
        variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        // The steps run in order and stop at the first failure: the speed part, then the amplitude
        // unit name, the amplitude rectifier name, then the float array.
        if (HdSpeedAndSsiAnalysisParametersFile.TryParseVariableSizeDataRow(variableSizeDataBinaryReader,
                positionInVariableSizeDataStream, out speedUnit, out speedRectifier) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeUnitName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeRectifierName) &&
            HdHelper.TryDeserializeFloatArrayAndLength(variableSizeDataBinaryReader, out amplitudeValues))
        {
            // A null or empty name yields null instead of a Unit or Rectifier lookup.
            amplitudeUnit = string.IsNullOrEmpty(amplitudeUnitName) ? null : Unit.Get(amplitudeUnitName);
            amplitudeRectifier = string.IsNullOrEmpty(amplitudeRectifierName)
                ? null
                : Rectifier.Get(amplitudeRectifierName);
            return true;
        }

        // Only the amplitude outputs are cleared here; speedUnit and speedRectifier keep whatever
        // the shared helper assigned.
        amplitudeUnit = null;
        amplitudeRectifier = null;
        amplitudeValues = null;
        return false;
    }
}
