/*
 * Turns one order-tracked vector row of an archived analysis-parameter file into a
 * VectorAnalysisParameterItem. The fixed-size part of the row is read from CurrentBinaryReader
 * through OrderTrackedVectorParameterArchiveItemParser, which gives the amplitude and phase
 * numbers and an offset into a separate variable-size data stream. That stream, fetched per file
 * index, supplies the units and rectifiers. An item is produced only when both parts are read.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace Lantaria.DataRepository.Hd;

internal class CurrentOrderTrackedVectorArchivedFile : HdAnalysisParametersFileReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.CurrentOrderTrackedVectorArchivedFile");

    protected override int RowSize => OrderTrackedVectorParameterArchiveItemParser.RowSize;

    public CurrentOrderTrackedVectorArchivedFile(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId) : base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
    {
    }

    protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem analysisParameterItem)
    {
        // Only a failure of the fixed-size part is logged at this level; the later failure paths
        // return false without logging here.
        if (!OrderTrackedVectorParameterArchiveItemParser.TryParseRow(CurrentBinaryReader, out var amplitudeValue, out var phaseValue, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timeStamp, fileIndex);
            analysisParameterItem = null;
            return false;
        }

        // PositionInFile moves past the row before the variable-size lookup, so it advances even
        // when no item is produced below.
        PositionInFile += OrderTrackedVectorParameterArchiveItemParser.ParseRowNumberOfBytesRead;

        // A negative offset means the row has no variable-size record, and the method falls
        // through to return false with no item.
        if (positionInVariableSizeDataStream > -1)
        {
            var variableSizeDataBinaryReader = GetVariableSizeDataBinaryReader(fileIndex);
            if (variableSizeDataBinaryReader != null)
            {
                if (!OrderTrackedVectorParameterArchiveItemParser.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out var amplitudeUnit, out var amplitudeRectifier, out var phaseUnit, out var phaseRectifier))
                {
                    analysisParameterItem = null;
                    return false;
                }

                // A null unit leaves the matching PhysicalValue null, so a number without a unit
                // is dropped rather than kept unitless; rectifiers are passed on as parsed and may
                // be null.
                analysisParameterItem = new VectorAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
                {
                    AmplitudeValue = amplitudeUnit != null ? new PhysicalValue(amplitudeValue, amplitudeUnit, true) : null,
                    AmplitudeRectifier = amplitudeRectifier,
                    PhaseValue = phaseUnit != null ? new PhysicalValue(phaseValue, phaseUnit, true) : null,
                    PhaseRectifier = phaseRectifier
                };

                return true;
            }
        }

        analysisParameterItem = null;
        return false;
    }
}
