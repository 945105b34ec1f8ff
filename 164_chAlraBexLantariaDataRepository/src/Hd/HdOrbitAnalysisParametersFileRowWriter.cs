/*
 * Serialises an orbit analysis-parameter item into two streams: a fixed row and a variable-size
 * stream holding strings and float arrays. The item overload casts the item and turns optional
 * units and rectifiers into system names or empty strings. It also records the variable-size
 * stream position before anything is written, so the fixed row can point at this item's variable
 * data. The field overload hands the shared dynamic fields to
 * HdaDynamicAnalysisParametersFileRowWriter and then appends the orbit-specific fields in the
 * order the orbit reader consumes them.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static class HdOrbitAnalysisParametersFileRowWriter
    {
        /// <summary>
        /// Kept equal to HdOrbitAnalysisParametersFileReader.RowSize, 80 bytes.
        /// </summary>
        public static int RowSize
        {
            get { return 80; }
        }

        public static void Serialize(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeBinaryWriter,
            ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem analysisParameterItem)
        {
            // The cast throws InvalidCastException for any item that is not an
            // OrbitAnalysisParameterItem, so only orbit items may be passed.
            var orbitPoint = (ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.OrbitAnalysisParameterItem)analysisParameterItem;
            // A null unit or rectifier is written as an empty string rather than null.
            string xyUnit = orbitPoint.XYUnit == null ? string.Empty : orbitPoint.XYUnit.SystemName;
            string xyRectifier = orbitPoint.XYRectifier == null ? string.Empty : orbitPoint.XYRectifier.SystemName;

            int sizeOfWrittenVariableSizeData;
            // StreamPosition is read before this call writes anything, so it is the offset where
            // this item's variable-size data begins. A null SpeedValue is written as value 0 with
            // an empty unit name.
            Serialize(binaryWriter, variableSizeBinaryWriter,
                timeStamp: orbitPoint.TimeStamp,
                configurationNodeId: orbitPoint.ConfigurationNodeId,
                definitionId: orbitPoint.DefinitionId,
                initialFixedFrequencyWaveformXValue: orbitPoint.InitialFixedFrequencyWaveformXValue,
                initialOrderTrackedWaveformXValue: orbitPoint.InitialOrderTrackedWaveformXValue,
                xyUnit: xyUnit,
                xyRectifier: xyRectifier,
                xValues: orbitPoint.XValues,
                yValues: orbitPoint.YValues,
                positionInVariableSizeDataStream: variableSizeBinaryWriter.StreamPosition,
                samplingMode: (int)orbitPoint.SamplingSettings.Mode,
                samplingRate: orbitPoint.SamplingSettings.Rate,
                samplingBandwidth: orbitPoint.SamplingSettings.Bandwidth,
                synchronizationIndex: orbitPoint.SynchronizationIndex,
                speedValue: orbitPoint.SpeedValue != null ? orbitPoint.SpeedValue.Value : 0,
                speedUnit: orbitPoint.SpeedValue?.Unit == null ? string.Empty : orbitPoint.SpeedValue.Unit.SystemName,
                speedRectifier: orbitPoint.SpeedRectifier == null ? string.Empty : orbitPoint.SpeedRectifier.SystemName,
                tachoSynchronisationIndex: orbitPoint.TachoSynchronizationIndex,
                sizeOfWrittenVariableSizeData: out sizeOfWrittenVariableSizeData);
        }

        /// <summary>
        /// The byte order here must match HdOrbitAnalysisParametersFileRow. The dynamic base
        /// comes first, then two floats and an int in the fixed row.
        /// </summary>
        public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter,
            DateTime timeStamp, Guid configurationNodeId, Guid definitionId,
            float initialFixedFrequencyWaveformXValue,
            float initialOrderTrackedWaveformXValue, string xyUnit, string xyRectifier, float[] xValues,
            float[] yValues, long positionInVariableSizeDataStream, int samplingMode, float samplingRate,
            float samplingBandwidth, int synchronizationIndex, float speedValue, string speedUnit,
            string speedRectifier,
            int tachoSynchronisationIndex, out int sizeOfWrittenVariableSizeData)
        {
            // The dynamic base writer sets sizeOfWrittenVariableSizeData first. Each following
            // variable-size write adds its returned count, so the out value is the total for the
            // whole item.
            HdaDynamicAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeBinaryWriter,
                timeStamp, configurationNodeId, definitionId,
                positionInVariableSizeDataStream, samplingMode, samplingRate, samplingBandwidth,
                synchronizationIndex, speedValue, speedUnit, speedRectifier, out sizeOfWrittenVariableSizeData);
            // These three fixed fields take 12 bytes: BinaryWriter writes each float and the int
            // as 4 bytes.
            binaryWriter.Write(initialFixedFrequencyWaveformXValue);
            binaryWriter.Write(initialOrderTrackedWaveformXValue);
            binaryWriter.Write(tachoSynchronisationIndex);
            // The orbit fields are appended after whatever the dynamic base wrote, in the order xy
            // unit, xy rectifier, x values, y values. A reader has to consume them in exactly this
            // order.
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, xyUnit);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeString(variableSizeBinaryWriter, xyRectifier);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeFloatArrayAndLength(variableSizeBinaryWriter, xValues);
            sizeOfWrittenVariableSizeData +=
                HdHelper.SerializeFloatArrayAndLength(variableSizeBinaryWriter, yValues);
        }
    }
}
