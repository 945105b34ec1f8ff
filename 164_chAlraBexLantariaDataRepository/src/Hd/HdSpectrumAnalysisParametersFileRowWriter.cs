/*
 * Writes one spectrum analysis parameter as a fixed-size row to one stream, and its units,
 * rectifiers and value arrays to a second, variable-size stream. The item overload flattens a
 * SpectrumAnalysisParameterItem into plain values, turning absent units and rectifiers into empty
 * strings, and hands them to the value overload. The value overload first lets the
 * dynamic-analysis writer emit the shared columns, then appends the spectrum-specific columns. The
 * row stores the variable-size stream position taken before any of this row's variable data is
 * written, which is how a reader later finds this row's strings and arrays.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

using System;
using System.IO;

public static class HdSpectrumAnalysisParametersFileRowWriter
{
    /// <summary>
    /// Fixed byte length of one spectrum row. HdaSpectrumAnalysisParametersFileReader uses this
    /// same value as its RowSize, so reader and writer stay tied to one number.
    /// </summary>
    public static int RowSize => 77;





    public static void Serialize(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeBinaryWriter, IAnalysisParameterItem analysisParameterItem)
    {
        // The cast throws InvalidCastException for any other item type, so only spectrum items may
        // be routed here.
        var spectrumAnalysisParameterItem = (SpectrumAnalysisParameterItem)analysisParameterItem;
        var amplitudeRectifierSystemName = spectrumAnalysisParameterItem.AmplitudeRectifier is null ? string.Empty : spectrumAnalysisParameterItem.AmplitudeRectifier.SystemName;
        var amplitudeUnitSystemName = spectrumAnalysisParameterItem.AmplitudeUnit is null ? string.Empty : spectrumAnalysisParameterItem.AmplitudeUnit.SystemName;
        var phaseRectifierSystemName = spectrumAnalysisParameterItem.PhaseRectifier is null ? string.Empty : spectrumAnalysisParameterItem.PhaseRectifier.SystemName;
        var phaseUnitSystemName = spectrumAnalysisParameterItem.PhaseUnit is null ? string.Empty : spectrumAnalysisParameterItem.PhaseUnit.SystemName;
        // StreamPosition is read before anything is written for this item, so the stored offset
        // points at this row's first variable-size byte. A missing SpeedValue is stored as 0 with
        // an empty unit name, and the written-size result is discarded.
        Serialize(binaryWriter, variableSizeBinaryWriter,
                  spectrumAnalysisParameterItem.TimeStamp,
                  spectrumAnalysisParameterItem.ConfigurationNodeId,
                  spectrumAnalysisParameterItem.DefinitionId,
                  spectrumAnalysisParameterItem.InitialFrequencyValue,
                  spectrumAnalysisParameterItem.InitialOrderValue,
                  spectrumAnalysisParameterItem.IsFullSpectrum,
                  amplitudeUnitSystemName,
                  amplitudeRectifierSystemName,
                  spectrumAnalysisParameterItem.AmplitudeValues,
                  phaseUnitSystemName,
                  phaseRectifierSystemName,
                  spectrumAnalysisParameterItem.PhaseValues,
                  variableSizeBinaryWriter.StreamPosition,
                  (int)spectrumAnalysisParameterItem.SamplingSettings.Mode, spectrumAnalysisParameterItem.SamplingSettings.Rate, spectrumAnalysisParameterItem.SamplingSettings.Bandwidth,
                  spectrumAnalysisParameterItem.SynchronizationIndex,
                  spectrumAnalysisParameterItem.SpeedValue?.Value ?? 0.0f,
                  spectrumAnalysisParameterItem.SpeedValue?.Unit is null ? string.Empty : spectrumAnalysisParameterItem.SpeedValue.Unit.SystemName,
                  spectrumAnalysisParameterItem.SpeedRectifier is null ? string.Empty : spectrumAnalysisParameterItem.SpeedRectifier.SystemName,
                  out var _);
    }

    public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter,
        DateTime timeStamp, Guid configurationNodeId, Guid definitionId,
        float initialFrequencyValue, float initialOrderValue, bool isFullSpectrum, string amplitudeUnit, string amplitudeRectifier, float[] amplitudeValues, string phaseUnit, string phaseRectifier, float[] phaseValues,
        long positionInVariableSizeDataStream,
        int samplingMode, float samplingRate, float samplingBandwidth,
        int synchronizationIndex,
        float speedValue, string speedUnit, string speedRectifier,
        out int sizeOfWrittenVariableSizeData)
    {
        // Writes the shared columns and must assign sizeOfWrittenVariableSizeData, since it is an
        // out argument. The lines below add to that value with +=, so this call has to stay first.
        HdaDynamicAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeBinaryWriter,
            timeStamp, configurationNodeId, definitionId,
            positionInVariableSizeDataStream,
            samplingMode, samplingRate, samplingBandwidth,
            synchronizationIndex,
            speedValue, speedUnit, speedRectifier,
            out sizeOfWrittenVariableSizeData);

        // Spectrum-specific fixed columns: two floats and one bool, 9 bytes with BinaryWriter.
        // HdaSpectrumAnalysisParametersFileRowReader.TryParseRow reads them back in this same
        // order.
        binaryWriter.Write(initialFrequencyValue);
        binaryWriter.Write(initialOrderValue);
        binaryWriter.Write(isFullSpectrum);

        // The order here is amplitude unit, rectifier and values, then phase unit, rectifier and
        // values. It must match
        // HdaSpectrumAnalysisParametersFileRowReader.TryParseVariableSizeDataRow exactly, because
        // that method decodes the fields one after another with no tags.
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeUnit);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeRectifier);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeBinaryWriter, amplitudeValues);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, phaseUnit);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, phaseRectifier);
        sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeBinaryWriter, phaseValues);
    }
}
