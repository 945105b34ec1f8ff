using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    /// <summary>
    /// Helper class for Xmx waveform data files.
    /// </summary>
    public class XmxWaveformDataFileRowWriter
    {
        /// <summary>
        /// Keyed by entity so that overlap trimming compares each waveform only with the last one
        /// written for the same entity; entries are kept for the writer's lifetime.
        /// </summary>
        readonly Dictionary<ILantariaDataEntityIdentifier, WaveformInfo> _previousWaveformInfos = new Dictionary<ILantariaDataEntityIdentifier, WaveformInfo>();

        /// <summary>
        /// Writes the additional part (not written for all data) of the header to the binary writer.
        /// </summary>
        /// <param name="binaryWriter">Writer to write the header to.</param>
        /// <param name="dataFileOptions">Options of the data file.</param>
        /// <param name="dataEntity">Data entity that shall be written.</param>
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

            // Only waveform entities carry a point count, which the header part written below
            // needs.
            if (!(dataEntity is IWaveformDataEntity waveformDataEntity))
            {
                throw new ArgumentException("Data entity must implement IWaveformDataEntity.");
            }

            // The format and scale range go into the header so readers can decode the sample
            // blocks later; this must precede the point count.
            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);

            HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter, waveformDataEntity.PointCount);
        }

        /// <summary>
        /// Writes a single row to the HD data stream.
        /// </summary>
        /// <param name="binaryWriter">Writer to write to.</param>
        /// <param name="variableSizeDataBinaryWriter">Writer for waveform data stream.</param>
        /// <param name="dataFileOptions">Options of the data file.</param>
        /// <param name="dataEntity">Data entity that shall be written.</param>
        /// <param name="timeStamp">Timestamp of waveform.</param>
        /// <param name="values">Waveform values as one big array.</param>
        /// <param name="samplingMode">The waveform sampling mode <see cref="SamplingMode"/></param>
        /// <param name="bandwidth">The waveform bandwidth</param>
        /// <param name="hasSpeed">Whether the waveform contains Speed information</param>
        /// <param name="startSpeedValue">The start Speed value at the time of sampling</param>/
        /// <param name="endSpeedValue">The end Speed value at the time of sampling</param>/
        /// <param name="startDeltaTime">Delta time between waveform timestamp and first point timestamp.</param>
        /// <param name="endDeltaTime">Delta time between waveform timestamp and last point timestamp.</param>
        /// <param name="startSamplingFrequency">The waveform start sampling frequency</param>
        /// <param name="endSamplingFrequency">The waveform end sampling frequency</param>
        /// <param name="startDcValue">The start DC value at the time of sampling</param>
        /// <param name="endDcValue">The end DC value at the time of sampling</param>
        /// <param name="startCmvValue">The start CMV value at the time of sampling</param>
        /// <param name="endCmvValue">The end CMV value at the time of sampling</param>
        /// <param name="pointCountPerRotation">The number of points acquired in one rotation of the rotor</param>
        /// <param name="dataFlags">Data flags.</param>
        /// <param name="minValue">Min value of waveform.</param>
        /// <param name="timeOfMinValue">Time of min value.</param>
        /// <param name="maxValue">Max value of waveform.</param>
        /// <param name="timeOfMaxValue">Time of max value.</param>
        /// <param name="meanValue">Mean value of the waveform</param>
        /// <param name="stdDeviation">Standard deviation of waveform.</param>
        /// <param name="variableSizeDataStreamPosition">Position in the variable size data stream.</param>
        /// <param name="sizeOfWrittenVariableSizeData">Size of the V-Data array that was written</param>
        /// <returns>Size of written data in bytes.</returns>
        public int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, IWaveformDataEntity dataEntity, DateTime timeStamp, float[] values, int samplingMode, float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, long startDeltaTime, long endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, int pointCountPerRotation, uint dataFlags, float minValue, DateTime timeOfMinValue, float maxValue, DateTime timeOfMaxValue, float meanValue, float stdDeviation, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
        {
            // The entity is cast without a check, so a waveform entity that is not also dynamic
            // throws here.
            var samplingSettings = dataEntity.Sampling;
            var deltaTime = TimeSpan.FromTicks(endDeltaTime);
            var waveformInfo = new WaveformInfo(samplingSettings,
                timeStamp,
                deltaTime,
                hasSpeed ? endSpeedValue : null,
                values);
            var index = 0;

            // This part is for the acquisition time capability, it removes overlapping
            // If the waveform is "cached" if variableSizeDataStreamPosition = -1, we don't remove overlapping since it's not
            // matching the timestamps of the waveforms that will be read in the right order.
            if (variableSizeDataStreamPosition>0 && samplingMode == 1 &&
                 _previousWaveformInfos.TryGetValue(dataEntity.Identifier,
                    out WaveformInfo previousInfo))
            {
                // Index is the number of leading samples that repeat the end of the previous
                // waveform.
                index = waveformInfo.GetIndexToAvoidOverlapping(previousInfo, out var _);
                var size = dataFileOptions.DataFormat switch
                {
                    HdDataFormat.Float => sizeof(Single),
                    HdDataFormat.ScaledUInt16 => sizeof(UInt16),
                    _ => throw new ArgumentOutOfRangeException()
                };
                // The position moves back by the skipped bytes, so that position plus index times
                // element size lands on the first written sample; for example 1000 with 10 skipped
                // floats gives 960.
                variableSizeDataStreamPosition -= index * size;
                // When every sample overlaps, nothing is written and the previous info is not
                // replaced, so the next waveform is still compared to the older one.
                if (index > values.Length - 1) {
                    // We skipped all values, have 0 to write
                    sizeOfWrittenVariableSizeData = 0;
                    return 0;
                }
            }
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    // Only samples from index onward are written; the returned size counts bytes
                    // of the trimmed data.
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArray(variableSizeDataBinaryWriter, values, index);
                    break;
                case HdDataFormat.ScaledUInt16:
                    // Values outside the scale range are clipped when packed into 16 bits, which
                    // is reported back as a flag.
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16Array(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var wasScaledOutOfRange, index);
                    // Add the Scaling error flag
                    if (wasScaledOutOfRange) { 
                        // The flag is set before the row is written, so the stored flags record
                        // the clipping.
                        dataFlags |= 0x10000000u;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // Write the waveform info
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            // Write order and field sizes must match RowSize and the offsets used by TryParseRow;
            // the timestamp above takes the first 8 bytes.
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
            // The adjusted position is stored, so readers must apply the same skip rule to find
            // the first written sample.
            binaryWriter.Write(variableSizeDataStreamPosition);

            // Stored only after a row was written, so trimming is based on the last waveform
            // actually saved.
            _previousWaveformInfos[dataEntity.Identifier] = waveformInfo;
            return XmxWaveformDataFile.RowSize;
        }
    }
}
