using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public class XmcWaveformDataFileRowWriter
    {
        readonly Dictionary<ILantariaDataEntityIdentifier, WaveformInfo> _previousWaveformInfos = new Dictionary<ILantariaDataEntityIdentifier, WaveformInfo>();

        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
            if (binaryWriter == null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (dataFileOptions == null)
            {
                throw new ArgumentNullException(nameof(dataFileOptions));
            }

            if (!(dataEntity is IWaveformDataEntity waveformDataEntity))
            {
                throw new ArgumentException("Data entity must implement IWaveformDataEntity.");
            }

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);

            HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter, waveformDataEntity.PointCount);
        }

        public int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, IWaveformDataEntity dataEntity, DateTime timeStamp, float[] values, int samplingMode, float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, long startDeltaTime, long endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, int pointCountPerRotation, uint dataFlags, float minValue, DateTime timeOfMinValue, float maxValue, DateTime timeOfMaxValue, float meanValue, float stdDeviation, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
        {
            var samplingSettings = dataEntity.Sampling;
            var deltaTime = TimeSpan.FromTicks(endDeltaTime);
            var waveformInfo = new WaveformInfo(samplingSettings,
                timeStamp,
                deltaTime,
                hasSpeed ? endSpeedValue : null,
                values);
            var index = 0;

            if (variableSizeDataStreamPosition>0 && samplingMode == 1 &&
                 _previousWaveformInfos.TryGetValue(dataEntity.Identifier,
                    out WaveformInfo previousInfo))
            {
                index = waveformInfo.GetIndexToAvoidOverlapping(previousInfo, out var _);
                var size = dataFileOptions.DataFormat switch
                {
                    HdDataFormat.Float => sizeof(Single),
                    HdDataFormat.ScaledUInt16 => sizeof(UInt16),
                    _ => throw new ArgumentOutOfRangeException()
                };
                variableSizeDataStreamPosition -= index * size;
                if (index > values.Length - 1) {
                    sizeOfWrittenVariableSizeData = 0;
                    return 0;
                }
            }
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArray(variableSizeDataBinaryWriter, values, index);
                    break;
                case HdDataFormat.ScaledUInt16:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16Array(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var wasScaledOutOfRange, index);
                    if (wasScaledOutOfRange) { 
                        dataFlags |= 0x10000000u;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            binaryWriter.Write(dataFlags);
            binaryWriter.Write(startDeltaTime);
            binaryWriter.Write(endDeltaTime);
            binaryWriter.Write(startSamplingFrequency);
            binaryWriter.Write(endSamplingFrequency);
            binaryWriter.Write(startDcValue);
            binaryWriter.Write(endDcValue);
            binaryWriter.Write(startCmvValue);
            binaryWriter.Write(endCmvValue);
            binaryWriter.Write(pointCountPerRotation);
            binaryWriter.Write(minValue);
            HdHelper.SerializeDateTime(binaryWriter, timeOfMinValue);
            binaryWriter.Write(maxValue);
            HdHelper.SerializeDateTime(binaryWriter, timeOfMaxValue);
            binaryWriter.Write(meanValue);
            binaryWriter.Write(stdDeviation);
            binaryWriter.Write(variableSizeDataStreamPosition);

            _previousWaveformInfos[dataEntity.Identifier] = waveformInfo;
            return XmcWaveformDataFile.RowSize;
        }
    }
}
