/*
 * Turns one spectrum row into a SpectrumAnalysisParameterItem.
 * HdaSpectrumAnalysisParametersFileRowReader.TryParseRow reads the fixed part: speed, sampling
 * settings, synchronization index, initial frequency and order, the full-spectrum flag and a
 * variable-size position. The variable-size part, with units, rectifiers and the amplitude and
 * phase arrays, is then read from that position. Any failure gives a null item and false.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

using System;
using System.Reflection;

class HdaSpectrumAnalysisParametersFileReader : HdAnalysisParametersFileReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType!);





    /// <summary>
    /// Taken from the writer so that the reader's row stride cannot drift from what is written.
    /// </summary>
    protected override int RowSize => HdSpectrumAnalysisParametersFileRowWriter.RowSize;




    public HdaSpectrumAnalysisParametersFileReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock,
        Guid? configurationNodeId, Guid? definitionId)
        : base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
    {
    }





    protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem? analysisParameterItem)
    {
        if (!HdaSpectrumAnalysisParametersFileRowReader.TryParseRow(CurrentBinaryReader,
            out var speedValue, out var samplingSettings, out var synchronizationIndex,
            out var initialFrequencyValue, out var initialOrderValue, out var isFullSpectrum, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timeStamp, fileIndex);
            analysisParameterItem = null;
            return false;
        }

        // Advances by the row reader's declared count, which is the shared speed and sampling part
        // plus 9 spectrum bytes. This line is only reached when the fixed part parsed
        // successfully.
        PositionInFile += HdaSpectrumAnalysisParametersFileRowReader.PARSE_ROW_NUMBER_OF_BYTES_READ;

        // Rows with position -1, or with no variable-size reader for this file, are not returned
        // as items.
        if (positionInVariableSizeDataStream > -1 &&
            GetVariableSizeDataBinaryReader(fileIndex) is { } variableSizeDataBinaryReader)
        {
            if (!HdaSpectrumAnalysisParametersFileRowReader.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream,
                out var speedUnit, out var speedRectifier, out var amplitudeUnit, out var amplitudeRectifier, out var amplitudeValues,
                out var phaseUnit, out var phaseRectifier, out var phaseValues))
            {
                analysisParameterItem = null;
                return false;
            }

            // SpeedValue is null when no speed unit was stored, so the parsed speed number is
            // dropped. All other fields are copied as parsed, nulls included.
            analysisParameterItem = new SpectrumAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
            {
                SpeedValue = (speedUnit is null) ? null : new PhysicalValue(speedValue, speedUnit, true),
                SpeedRectifier = speedRectifier,
                SamplingSettings = samplingSettings,
                SynchronizationIndex = synchronizationIndex,
                AmplitudeRectifier = amplitudeRectifier,
                AmplitudeUnit = amplitudeUnit,
                AmplitudeValues = amplitudeValues,
                PhaseRectifier = phaseRectifier,
                PhaseUnit = phaseUnit,
                PhaseValues = phaseValues,
                InitialFrequencyValue = initialFrequencyValue,
                InitialOrderValue = initialOrderValue,
                IsFullSpectrum = isFullSpectrum,
            };
        }
        else
        {
            analysisParameterItem = null;
            return false;
        }

        return true;
    }
}
