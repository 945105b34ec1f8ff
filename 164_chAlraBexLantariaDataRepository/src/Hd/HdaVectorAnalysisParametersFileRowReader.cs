/*
 * Decodes the version 2.0 vector analysis parameter layout. TryParseRow reads the base columns
 * through HdaAnalysisParametersFileRowReader, then the amplitude and phase floats, logging at the
 * first failure. TryParseVariableSizeDataRow seeks to the stored offset and reads the amplitude
 * unit, amplitude rectifier, phase unit and phase rectifier names, mapping empty names to null and
 * resetting all outputs if any read fails.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using System;
using System.IO;
using System.Reflection;

static class HdaVectorAnalysisParametersFileRowReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod()!.DeclaringType!);


    /// <summary>
    /// Two 4-byte floats, amplitude then phase, for 8 bytes after the base part.
    /// </summary>
    private const int PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY = sizeof(float) * 2;
    /// <summary>
    /// Equal to HdVectorAnalysisParametersFileRowWriter.RowSize.
    /// </summary>
    internal const int ROW_SIZE = 56;
    /// <summary>
    /// The base part's read count plus the 8 bytes read here.
    /// </summary>
    internal const int PARSE_ROW_NUMBER_OF_BYTES_READ = HdaAnalysisParametersFileRowReader.PARSE_ROW_NUMBER_OF_BYTES_READ + PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY;

    public static readonly Version FileVersion = new Version(2, 0);








    public static bool TryParseRow(BinaryReader binaryReader, out float amplitudeValue, out float phaseValue, out long positionInVariableSizeDataStream)
    {
        // NaN defaults mark amplitude and phase as unread when an earlier field fails.
        amplitudeValue = float.NaN;
        phaseValue = float.NaN;

        if (!HdaAnalysisParametersFileRowReader.TryParseRow(binaryReader, out positionInVariableSizeDataStream))
        {
            _logger.Error("Cannot parse vector analysis ca. data row.");
            return false;
        }

        if (!HdHelper.TryDeserializeFloat(binaryReader, out amplitudeValue))
        {
            _logger.Error("Cannot parse vector amplitude value.");
            return false;
        }

        if (!HdHelper.TryDeserializeFloat(binaryReader, out phaseValue))
        {
            _logger.Error("Cannot parse vector phase value.");
            return false;
        }

        return true;
    }

    public static bool TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader, long positionInVariableSizeDataStream,
        out Unit? amplitudeUnit, out Rectifier? amplitudeRectifier, out Unit? phaseUnit, out Rectifier? phaseRectifier)
    {
        // The explicit seek makes the read independent of where the stream was last left.
        variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        if (HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeUnitSystemName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var amplitudeRectifierSystemName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var phaseUnitSystemName) &&
            HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out var phaseRectifierSystemName))
        {
            // Empty names, which the writer stores for absent units or rectifiers, come back as
            // null.
            amplitudeUnit = string.IsNullOrEmpty(amplitudeUnitSystemName) ? null : Unit.Get(amplitudeUnitSystemName);
            amplitudeRectifier = string.IsNullOrEmpty(amplitudeRectifierSystemName) ? null : Rectifier.Get(amplitudeRectifierSystemName);
            phaseUnit = string.IsNullOrEmpty(phaseUnitSystemName) ? null : Unit.Get(phaseUnitSystemName);
            phaseRectifier = string.IsNullOrEmpty(phaseRectifierSystemName) ? null : Rectifier.Get(phaseRectifierSystemName);

            return true;
        }
        // On failure all four outputs are null, even names that had already parsed.
        amplitudeUnit = null;
        amplitudeRectifier = null;
        phaseUnit = null;
        phaseRectifier = null;
        return false;
    }
}
