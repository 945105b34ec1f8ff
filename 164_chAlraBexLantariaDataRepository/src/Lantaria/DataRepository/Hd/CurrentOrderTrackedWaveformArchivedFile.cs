/*
 * Turns one order-tracked waveform row of an archived analysis-parameter file into a
 * WaveformAnalysisParameterItem. OrderTrackedWaveformParameterArchiveItemParser reads the
 * fixed-size row from CurrentBinaryReader, giving speed, sampling settings, a synchronization
 * index, two initial x-values and an offset into the variable-size data stream. The record at that
 * offset adds the speed and amplitude units and rectifiers and the amplitude samples. An item is
 * produced only when both the fixed row and the variable-size record are read.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace Lantaria.DataRepository.Hd;

internal class CurrentOrderTrackedWaveformArchivedFile : HdAnalysisParametersFileReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.CurrentTimeBasedWaveformArchivedFile");

    protected override int RowSize => OrderTrackedWaveformParameterArchiveItemParser.RowSize;

    public CurrentOrderTrackedWaveformArchivedFile(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId) : base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
    {
    }

    protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem analysisParameterItem)
    {
        // Only a failure of the fixed-size part is logged here; the later failure paths return
        // false silently at this level.
        if (!OrderTrackedWaveformParameterArchiveItemParser.TryParseRow(CurrentBinaryReader, out var speedValue, out var samplingSettings, out var synchronizationIndex, out var initialFixedFrequencyXValue, out var initialOrderTrackedXValue, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timeStamp, fileIndex);
            analysisParameterItem = null;
            return false;
        }

        // The position advances past the row before the variable-size lookup, so it moves on even
        // when the method ends up returning false.
        PositionInFile += OrderTrackedWaveformParameterArchiveItemParser.ParseRowNumberOfBytesRead;

        // A negative offset means there is no variable-size record for the row, and the method
        // falls through to return false.
        if (positionInVariableSizeDataStream > -1)
        {
            var variableSizeDataBinaryReader = GetVariableSizeDataBinaryReader(fileIndex);
            if (variableSizeDataBinaryReader != null)
            {
                // The record at the offset holds the speed unit and rectifier, the amplitude unit
                // and rectifier, and the amplitude sample array.
                if (!OrderTrackedWaveformParameterArchiveItemParser.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out var speedUnit, out var speedRectifier, out var amplitudeUnit, out var amplitudeRectifier, out var amplitudeValues))
                {
                    analysisParameterItem = null;
                    return false;
                }

                // Only the speed value needs a unit to become a PhysicalValue; a null speed unit
                // gives a null SpeedValue. The amplitude unit, rectifiers and samples are copied
                // as parsed.
                analysisParameterItem = new WaveformAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
                {
                    SpeedValue = speedUnit != null ? new PhysicalValue(speedValue, speedUnit, true) : null,
                    SpeedRectifier = speedRectifier,
                    SamplingSettings = samplingSettings,
                    SynchronizationIndex = synchronizationIndex,
                    AmplitudeRectifier = amplitudeRectifier,
                    AmplitudeUnit = amplitudeUnit,
                    AmplitudeValues = amplitudeValues,
                    InitialFixedFrequencyXValue = initialFixedFrequencyXValue,
                    InitialOrderTrackedXValue = initialOrderTrackedXValue
                };

                return true;
            }
        }

        analysisParameterItem = null;
        return false;
    }
}
