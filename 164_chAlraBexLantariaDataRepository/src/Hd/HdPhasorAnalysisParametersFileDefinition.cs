/*
 * Describes the phasor analysis-parameter file and writes its records. FileDefinition bundles the
 * content identifier, the Phasor parameter type, the parser's file version and the writer's
 * Serialize delegate with a string-table entry. The writer's item overload casts the item,
 * converts units and rectifiers to system names (empty when null), and passes the current
 * variable-size stream position so the fixed row can locate the strings. The field overload writes
 * the common row header, then three floats, then six strings, in the order
 * HdPhasorAnalysisParametersFileRowParser reads them.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static class HdPhasorAnalysisParametersFileDefinition
    {
        /// <summary>
        /// The version is taken from the parser's FileVersion, the same key the phasor reader
        /// builder registers, so files described here match the registered reader.
        /// </summary>
        public static readonly IHdAnalysisParametersFileDefinition FileDefinition =
            new HdAnalysisParametersFileDefinition(
                StandardDataRepositoryContentIdentifierProvider.PhasorAnalysisParameterDataRepositoryContentIdentifier,
                ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterType.Phasor,
                HdPhasorAnalysisParametersFileRowParser.FileVersion,
                HdPhasorAnalysisParametersFileRowWriter.Serialize,
                global::StringTable.Get(38314)
            );
    }

    public static class HdPhasorAnalysisParametersFileRowWriter
    {
        /// <summary>
        /// Shares ROW_SIZE (60 bytes) with the phasor reader, so both sides use one constant.
        /// </summary>
        public static int RowSize
        {
            get { return HdPhasorAnalysisParametersFileRowParser.ROW_SIZE; }
        }

        public static void Serialize(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeBinaryWriter,
            ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem analysisParameterItem)
        {
            // The cast throws InvalidCastException for any item that is not a
            // PhasorAnalysisParameterItem.
            var point = (ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.PhasorAnalysisParameterItem)analysisParameterItem;

            string amplitudeUnit = point.AmplitudeValue.Unit == null ? string.Empty : point.AmplitudeValue.Unit.SystemName;
            string amplitudeRectifier = point.AmplitudeRectifier == null
                ? string.Empty
                : point.AmplitudeRectifier.SystemName;
            string phaseUnit = point.PhaseValue.Unit == null ? string.Empty : point.PhaseValue.Unit.SystemName;
            string phaseRectifier = point.PhaseRectifier == null ? string.Empty : point.PhaseRectifier.SystemName;
            // Only FrequencyValue is null-checked. A null frequency is written as value 0 with an
            // empty unit; the parser turns the empty name back into a null unit, and the phasor
            // reader then sets FrequencyValue to null.
            string frequencyUnit = point.FrequencyValue?.Unit == null ? string.Empty : point.FrequencyValue.Unit.SystemName;
            string frequencyRectifier = point.FrequencyRectifier == null
                ? string.Empty
                : point.FrequencyRectifier.SystemName;

            int sizeOfWrittenVariableSizeData;
            // StreamPosition is read before any variable data is written, so it marks where this
            // item's six strings start.
            Serialize(binaryWriter, variableSizeBinaryWriter, point.TimeStamp, point.ConfigurationNodeId, point.DefinitionId,
                point.AmplitudeValue.Value, amplitudeUnit, amplitudeRectifier, point.PhaseValue.Value, phaseUnit,
                phaseRectifier,
                point.FrequencyValue != null ? point.FrequencyValue.Value : 0, frequencyUnit, frequencyRectifier,
                variableSizeBinaryWriter.StreamPosition, out sizeOfWrittenVariableSizeData);
        }

        public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter,
            DateTime timeStamp, Guid configurationNodeId, Guid definitionId, float amplitudeValue, string amplitudeUnit, string amplitudeRectifier, float phaseValue, string phaseUnit, string phaseRectifier, float frequencyValue, string frequencyUnit, string frequencyRectifier, long positionInVariableSizeDataStream, out int sizeOfWrittenVariableSizeData)
        {
            // The common row header comes first, then amplitude, phase and frequency as 4-byte
            // floats, which is the order TryParseRow reads them.
            HdAnalysisParametersFileRowWriter.Serialize(binaryWriter, timeStamp, configurationNodeId, definitionId,
                positionInVariableSizeDataStream);
            binaryWriter.Write(amplitudeValue);
            binaryWriter.Write(phaseValue);
            binaryWriter.Write(frequencyValue);

            // Plain assignment starts the count at this item. Each string's returned count is then
            // added, so the out value totals all six strings. They are written in the order
            // TryParseVariableSizeDataRow reads them.
            sizeOfWrittenVariableSizeData = HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeUnit);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeRectifier);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, phaseUnit);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, phaseRectifier);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, frequencyUnit);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, frequencyRectifier);
        }
    }
}
