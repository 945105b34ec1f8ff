/*
 * Decodes the version 2.0 spectrum analysis parameter layout. TryParseRow reads a row's fixed part
 * at the reader's current position: first the shared speed and sampling columns through
 * HdSpeedAndSsiAnalysisParametersFile, then initial frequency, initial order and the full-spectrum
 * flag. TryParseVariableSizeDataRow seeks the second stream to a stored offset and reads the speed
 * unit and rectifier, then the amplitude and phase names and arrays, turning empty names into
 * null. Both methods return false at the first field that fails.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

using System;
using System.IO;
using System.Reflection;

static class HdaSpectrumAnalysisParametersFileRowReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType!);


    /// <summary>
    /// Bytes this class reads itself after the shared part: two 4-byte floats and a 1-byte bool, 9
    /// in total.
    /// </summary>
    private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY = sizeof(float) * 2 + sizeof(bool);
    /// <summary>
    /// Same 77 as HdSpectrumAnalysisParametersFileRowWriter.RowSize.
    /// </summary>
    public const int ROW_SIZE = 77;
    /// <summary>
    /// HdaSpectrumAnalysisParametersFileReader adds this to PositionInFile after a successful
    /// TryParseRow. It is the shared part's count plus 9.
    /// </summary>
    public const int PARSE_ROW_NUMBER_OF_BYTES_READ = HdSpeedAndSsiAnalysisParametersFile.PARSE_ROW_NUMBER_OF_BYTES_READ + PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY;


    private const int INITIAL_FREQUENCY_VALUE_SIZE = sizeof(float);
    private const int INITIAL_ORDER_TRACKED_VALUE_SIZE = sizeof(float);
    private const int IS_FULL_SPECTRUM_SIZE = sizeof(bool);

    /// <summary>
    /// Key under which HdaSpectrumAnalysisParametersFileReaderBuilder registers its reader, and the
    /// version recorded in the spectrum file definition.
    /// </summary>
    public static readonly Version FileVersion = new Version(2, 0);








    public static bool TryParseRow(BinaryReader binaryReader, out float speedValue, out ISamplingSettings? samplingSettings, out int synchronizationIndex,
        out float initialFrequencyValue, out float initialOrderValue, out bool isFullSpectrum, out long positionInVariableSizeDataStream)
    {
        // Defaults are set first so every out parameter has a defined value even when parsing
        // stops early.
        initialFrequencyValue = float.NaN;
        initialOrderValue = float.NaN;

        isFullSpectrum = false;

        // Common data part.
        if (!HdSpeedAndSsiAnalysisParametersFile.TryParseRow(binaryReader, out positionInVariableSizeDataStream, out samplingSettings,
            out synchronizationIndex, out speedValue))
        {
            _logger.Error("Cannot parse spectrum analysis ca. data row.");
            return false;
        }

        // Spectrum specific data part.
        if (!HdHelper.TryDeserializeFloat(binaryReader, out initialFrequencyValue))
        {
            _logger.Error("Cannot parse hda initial frequency value.");
            return false;
        }

        // Fields are read in the writer's order: frequency, order, flag. Swapping these two float
        // reads would still succeed but would exchange the two values.
        if (!HdHelper.TryDeserializeFloat(binaryReader, out initialOrderValue))
        {
            _logger.Error("Cannot parse hda spectrum initial order.");
            return false;
        }

        if (!HdHelper.TryDeserializeBoolean(binaryReader, out isFullSpectrum))
        {
            _logger.Error("Cannot parse hda spectrum full spectrum flag.");
            return false;
        }

        return true;
    }
    public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader, long positionInVariableSizeDataStream,
        out Unit? speedUnit, out Rectifier? speedRectifier,
        out Unit? amplitudeUnit, out Rectifier? amplitudeRectifier, out float[]? amplitudeValues,
        out Unit? phaseUnit, out Rectifier? phaseRectifier, out float[]? phaseValues)
    {
        // Seeks explicitly, so the stream's previous position does not matter. The position
        // argument is the offset saved in the fixed row.
        variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        // The && chain stops at the first field that fails, and later fields are left unread.
        if (HdSpeedAndSsiAnalysisParametersFile.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out speedUnit, out speedRectifier) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeUnitSystemName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeRectifierSystemName) &&
            HdHelper.TryDeserializeFloatArrayAndLength(variableSizeDataBinaryReader, out amplitudeValues) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var phaseUnitSystemName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var phaseRectifierSystemName) &&
            HdHelper.TryDeserializeFloatArrayAndLength(variableSizeDataBinaryReader, out phaseValues))
        {
            // Empty names become null, the inverse of the writer storing an empty string for a
            // missing unit or rectifier.
            amplitudeUnit = string.IsNullOrEmpty(amplitudeUnitSystemName) ? null : Unit.Get(amplitudeUnitSystemName);
            amplitudeRectifier = string.IsNullOrEmpty(amplitudeRectifierSystemName) ? null : Rectifier.Get(amplitudeRectifierSystemName);
            phaseUnit = string.IsNullOrEmpty(phaseUnitSystemName) ? null : Unit.Get(phaseUnitSystemName);
            phaseRectifier = string.IsNullOrEmpty(phaseRectifierSystemName) ? null : Rectifier.Get(phaseRectifierSystemName);

            return true;
        }

        // On failure every out value is reset to null, including any that had already parsed.
        speedUnit = null;
        speedRectifier = null;
        amplitudeUnit = null; amplitudeRectifier = null; amplitudeValues = null;
        phaseUnit = null; phaseRectifier = null; phaseValues = null;
        return false;
    }
}
