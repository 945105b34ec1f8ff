/*
 * Describes the scalar analysis-parameter file and writes its records; FileDefinition ties the
 * Scalar type and the parser's file version to the writer's Serialize delegate. The item overload
 * casts to ScalarAnalysisParameterItem, turns unit and rectifier into system names or empty
 * strings, and captures the variable-size stream position before writing. The field overload
 * writes the common row header and one float to the fixed row, then the unit and the rectifier to
 * the variable-size stream.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal static class HdScalarAnalysisParametersFileDefinition
    {
        public static readonly IHdAnalysisParametersFileDefinition FileDefinition =
            new HdAnalysisParametersFileDefinition(
                StandardDataRepositoryContentIdentifierProvider.ScalarAnalysisParameterDataRepositoryContentIdentifier,
                ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterType.Scalar,
                HdScalarAnalysisParametersFileRowParser.FileVersion,
                HdScalarAnalysisParametersFileRowWriter.Serialize,
                global::StringTable.Get(38022)
            );
    }

    public static class HdScalarAnalysisParametersFileRowWriter
    {
        public static int RowSize
        {
            get { return HdScalarAnalysisParametersFileRowParser.ROW_SIZE; }
        }

        public static void Serialize(
            ThreadSafeBinaryWriter binaryWriter,
            ThreadSafeBinaryWriter variableSizeBinaryWriter,
            ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem analysisParameterItem)
        {
            // The cast throws for any item that is not scalar, and Value is dereferenced without a
            // null check, so the item must carry a value.
            var scalarPoint = (ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.ScalarAnalysisParameterItem)analysisParameterItem;
            string rectifier = scalarPoint.Rectifier == null ? string.Empty : scalarPoint.Rectifier.SystemName;
            string unit = scalarPoint.Value.Unit == null ? string.Empty : scalarPoint.Value.Unit.SystemName;

            int sizeOfWrittenVariableSizeData;
            Serialize(binaryWriter, variableSizeBinaryWriter, scalarPoint.TimeStamp,
                scalarPoint.ConfigurationNodeId, scalarPoint.DefinitionId, scalarPoint.Value.Value, unit, rectifier,
                variableSizeBinaryWriter.StreamPosition, out sizeOfWrittenVariableSizeData);
        }

        public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter,
            DateTime timeStamp, Guid configurationNodeId, Guid definitionId, float value, string unit, string rectifier,
            long positionInVariableSizeDataStream, out int sizeOfWrittenVariableSizeData)
        {
            HdAnalysisParametersFileRowWriter.Serialize(binaryWriter, timeStamp, configurationNodeId, definitionId,
                positionInVariableSizeDataStream);
            // One 4-byte float, matching the 4 bytes the parser counts as read locally.
            binaryWriter.Write(value);

            // The unit is written before the rectifier, the order the scalar parser reads them;
            // the two returned counts sum to the variable-size bytes for this item.
            sizeOfWrittenVariableSizeData = HdHelper.SerializeString(variableSizeBinaryWriter, unit);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, rectifier);
        }
    }
}
