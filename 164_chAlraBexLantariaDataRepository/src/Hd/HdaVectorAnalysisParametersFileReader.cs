namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

using System;
using System.Reflection;

class HdaVectorAnalysisParametersFileReader : HdAnalysisParametersFileReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType!);

    protected override int RowSize => HdVectorAnalysisParametersFileRowWriter.RowSize;

    public HdaVectorAnalysisParametersFileReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock,
        Guid? configurationNodeId, Guid? definitionId)
        : base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
    {
    }

    protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem? analysisParameterItem)
    {
        if (!HdaVectorAnalysisParametersFileRowReader.TryParseRow(CurrentBinaryReader, out var amplitudeValue, out var phaseValue, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timeStamp, fileIndex);
            analysisParameterItem = null;
            return false;
        }

        PositionInFile += HdaVectorAnalysisParametersFileRowReader.PARSE_ROW_NUMBER_OF_BYTES_READ;

        if (positionInVariableSizeDataStream > -1 &&
            GetVariableSizeDataBinaryReader(fileIndex) is { } variableSizeDataBinaryReader &&
            HdaVectorAnalysisParametersFileRowReader.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream,
                out var amplitudeUnit, out var amplitudeRectifier, out var phaseUnit, out var phaseRectifier))
        {
            analysisParameterItem = new VectorAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
            {
                AmplitudeValue = new PhysicalValue(amplitudeValue, amplitudeUnit, true),
                AmplitudeRectifier = amplitudeRectifier,
                PhaseValue = new PhysicalValue(phaseValue, phaseUnit, true),
                PhaseRectifier = phaseRectifier,
            };
            return true;
        }

        analysisParameterItem = null;
        return false;
    }
}
