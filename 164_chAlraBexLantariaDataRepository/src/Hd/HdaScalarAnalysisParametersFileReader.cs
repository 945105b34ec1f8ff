/*
 * Reads one scalar analysis parameter row and combines its two parts into a
 * ScalarAnalysisParameterItem. The fixed part holds the value and a pointer into the variable-size
 * stream; that stream then supplies a unit and a rectifier. A row becomes an item only when both
 * parts parse.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

using System;
using System.Reflection;

class HdaScalarAnalysisParametersFileReader : HdAnalysisParametersFileReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType!);





    protected override int RowSize => 52;




    public HdaScalarAnalysisParametersFileReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock,
        Guid? configurationNodeId, Guid? definitionId)
        : base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
    {
    }





    protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem? analysisParameterItem)
    {
        if (!HdScalarAnalysisParametersFileRowParser.TryParseRow(CurrentBinaryReader, out var value, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timeStamp, fileIndex);
            analysisParameterItem = null;
            return false;
        }

        // Moved by a fixed 12 only after a successful fixed-part parse. A failed parse returns
        // before PositionInFile is touched.
        PositionInFile += 12;

        // A position of -1, or no variable-size reader for this file index, yields no item and
        // false, even though the fixed part parsed.
        if (positionInVariableSizeDataStream > -1 &&
            GetVariableSizeDataBinaryReader(fileIndex) is { } variableSizeDataBinaryReader)
        {
            if (!HdScalarAnalysisParametersFileRowParser.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream,
                out var unit, out var rectifier))
            {
                analysisParameterItem = null;
                return false;
            }

            // Without a stored unit the parsed value is dropped and Value is null. The rectifier
            // is kept as read, which may be null.
            analysisParameterItem = new ScalarAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
            {
                Value = (unit is null) ? null : new PhysicalValue(value, unit, true),
                Rectifier = rectifier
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
