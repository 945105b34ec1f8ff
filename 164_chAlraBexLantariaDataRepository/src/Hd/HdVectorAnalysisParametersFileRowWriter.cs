/*
 * Writes one vector analysis parameter as a fixed-size row, plus four unit and rectifier names in
 * a separate variable-size stream. The item overload unpacks a VectorAnalysisParameterItem,
 * replaces missing units and rectifiers with empty strings, and calls the value overload. That
 * overload writes the common base columns through HdAnalysisParametersFileRowWriter, then
 * amplitude and phase as floats, and finally the four names.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

using System;
using System.IO;

public static class HdVectorAnalysisParametersFileRowWriter
{
    /// <summary>
    /// Matches HdaVectorAnalysisParametersFileRowReader.ROW_SIZE, so both must change together.
    /// </summary>
    public static int RowSize => 56;





    public static void Serialize(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeBinaryWriter, IAnalysisParameterItem analysisParameterItem)
    {
        var vectorAnalysisParameterItem = (VectorAnalysisParameterItem)analysisParameterItem;
        // AmplitudeValue and PhaseValue are dereferenced directly, so both must be non-null. Only
        // their Unit and the two rectifiers may be missing.
        var amplitudeUnitSystemName = vectorAnalysisParameterItem.AmplitudeValue.Unit is null ? string.Empty : vectorAnalysisParameterItem.AmplitudeValue.Unit.SystemName;
        var amplitudeRectifierSystemName = vectorAnalysisParameterItem.AmplitudeRectifier is null ? string.Empty : vectorAnalysisParameterItem.AmplitudeRectifier.SystemName;
        var phaseUnitSystemName = vectorAnalysisParameterItem.PhaseValue.Unit is null ? string.Empty : vectorAnalysisParameterItem.PhaseValue.Unit.SystemName;
        var phaseRectifierSystemName = vectorAnalysisParameterItem.PhaseRectifier is null ? string.Empty : vectorAnalysisParameterItem.PhaseRectifier.SystemName;
        // The variable-size position is captured before the names are written, so the row points
        // at its own first name.
        Serialize(binaryWriter, variableSizeBinaryWriter,
                  vectorAnalysisParameterItem.TimeStamp,
                  vectorAnalysisParameterItem.ConfigurationNodeId,
                  vectorAnalysisParameterItem.DefinitionId,
                  vectorAnalysisParameterItem.AmplitudeValue.Value,
                  amplitudeUnitSystemName,
                  amplitudeRectifierSystemName,
                  vectorAnalysisParameterItem.PhaseValue.Value,
                  phaseUnitSystemName,
                  phaseRectifierSystemName,
                  variableSizeBinaryWriter.StreamPosition,
                  out var _);
    }

    public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter,
        DateTime timeStamp, Guid configurationNodeId, Guid definitionId,
        float amplitudeValue, string amplitudeUnit, string amplitudeRectifier,
        float phaseValue, string phaseUnit, string phaseRectifier,
        long positionInVariableSizeDataStream,
        out int sizeOfWrittenVariableSizeData)
    {
        // Unlike the spectrum writer's base call, this one reports no size, so the count below
        // starts with = rather than +=.
        HdAnalysisParametersFileRowWriter.Serialize(binaryWriter, timeStamp,
            configurationNodeId, definitionId,
            positionInVariableSizeDataStream);

        binaryWriter.Write(amplitudeValue);
        binaryWriter.Write(phaseValue);

        // Names are written as amplitude unit, amplitude rectifier, phase unit, phase rectifier.
        // HdaVectorAnalysisParametersFileRowReader reads them back in this same order.
        sizeOfWrittenVariableSizeData = HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeUnit);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeRectifier);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, phaseUnit);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, phaseRectifier);
    }
}
