/*
 * Writes DMS waveform records as two parts: a fixed-size row goes to one writer, and the sample
 * array goes to a separate variable-size data writer. The row stores the offset of its samples in
 * that second stream. The static header method first writes the data format and scale range, then
 * the entity's point count. Each instance remembers the last waveform written per entity
 * identifier. With sampling mode 1, the leading samples of a new waveform that overlap the
 * previous one are therefore not written again. Because of this state, rows for one entity must be
 * serialized in time order through the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary>
    /// A DMS waveform data file row writer.
    /// </summary>
    public class DmsWaveformDataFileRowWriter
    {
        #region field(s)

        /// <summary>
        /// Last waveform written for each entity identifier, replaced at the end of every Serialize
        /// that writes a row. It is left unchanged when Serialize returns early because every value
        /// overlapped.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, WaveformInfo> _previousWaveformInfos = new Dictionary<ILantariaDataEntityIdentifier, WaveformInfo>();
        #endregion

        /// <summary>
        /// Writes the format and scale-range part before the point-count part; the point count
        /// comes from the entity, not from the options.
        /// </summary>
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter,
                                                     IHdDataFileOptions dataFileOptions,
                                                     IDataEntity dataEntity)
        {
            if (binaryWriter == null)
            {
                throw new ArgumentNullException("binaryWriter");
            }

            if (dataFileOptions == null)
            {
                throw new ArgumentNullException(LocalizedStrings.DataFileOptions);
            }

            // The 'as' test rejects both a null entity and a non-waveform entity with the same
            // ArgumentException, not ArgumentNullException.
            if (dataEntity as IWaveformDataEntity == null)
            {
                throw new ArgumentException(LocalizedStrings.WaveformDataEntityTypeRequired);
            }

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter,
                                                                                dataFileOptions.DataFormat,
                                                                                dataFileOptions.ScaleRange.Min,
                                                                                dataFileOptions.ScaleRange.Max);

            HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter,
                                                                          ((IWaveformDataEntity)dataEntity).PointCount);
        }

        /// <summary>
        /// Writes row data using the specified binary writer.
        /// </summary>
        /// <returns> Size of the row. </returns>
        public int Serialize(
            BinaryWriter binaryWriter,
            BinaryWriter variableSizeDataBinaryWriter,
            IHdDataFileOptions dataFileOptions,
            IWaveformDataEntity dataEntity,
            DateTime timeStamp,
            float[] values,
            int samplingMode,
            float bandwidth,
            bool hasSpeed,
            float startSpeedValue,
            float endSpeedValue,
            long startDeltaTime,
            long endDeltaTime,
            float startSamplingFrequency,
            float endSamplingFrequency,
            float startDcValue,
            float endDcValue,
            float startCmvValue,
            float endCmvValue,
            int pointCountPerRotation,
            uint dataFlags,
            float minValue,
            DateTime timeOfMinValue,
            float maxValue,
            DateTime timeOfMaxValue,
            float meanValue,
            float stdDeviation,
            DateTime tachoTimestamp,
            long variableSizeDataStreamPosition,
            out int sizeOfWrittenVariableSizeData)
        {
            // The new waveform's description is built before any trimming, from the full values
            // array. When hasSpeed is false, the end speed is passed as null.
            ISamplingSettings samplingSettings = dataEntity.Sampling;

            var newWaveformInfo = new WaveformInfo(
                samplingSettings,
                timeStamp,
                TimeSpan.FromTicks(endDeltaTime),
                hasSpeed
                    ? endSpeedValue
                    : null,
                values,
                null);

            // Zero means every value is written; it stays zero for the first row in the stream,
            // for modes other than 1, and for an entity with no previous waveform.
            int indexOfValueToStartToAvoidOverlapping = 0;

            // Overlap trimming applies only when the three conditions hold: the offset is past the
            // start of the stream, sampling mode is 1, and an earlier waveform exists for this
            // entity.
            if (variableSizeDataStreamPosition > 0 &&
                samplingMode == 1 &&
                _previousWaveformInfos.TryGetValue(dataEntity.Identifier, out WaveformInfo previousWaveformInfo))
            {
                // The returned index is the first value not already covered by the previous
                // waveform; the values before it are skipped.
                indexOfValueToStartToAvoidOverlapping = newWaveformInfo.GetIndexToAvoidOverlapping(previousWaveformInfo, out bool isFirstValueAlreadyInRange);

                // The offset stored in the row is moved back by the skipped element count times
                // the element size. For example, 10 skipped Float values move it back 40 bytes,
                // and 10 ScaledUInt16 values move it back 20. The stored offset therefore starts
                // that many elements before where the new values are appended.
                switch (dataFileOptions.DataFormat)
                {
                    case HdDataFormat.Float:
                        variableSizeDataStreamPosition -= indexOfValueToStartToAvoidOverlapping * sizeof(float);
                        break;
                    case HdDataFormat.ScaledUInt16:
                        variableSizeDataStreamPosition -= indexOfValueToStartToAvoidOverlapping * sizeof(UInt16);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // If the index passes the last element (e.g. index 5 with 5 values), every value
                // overlapped. No variable data and no fixed row are written, both sizes are 0, and
                // the previous waveform stays as it was.
                if (indexOfValueToStartToAvoidOverlapping > values.Length - 1) // there is nothing to write
                {
                    sizeOfWrittenVariableSizeData = 0;
                    return 0;
                }
            }

            // The array is serialized starting at the trim index, and the byte count actually
            // written is reported back. That count is smaller than the full array when values were
            // skipped.
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArray(variableSizeDataBinaryWriter, values, indexOfValueToStartToAvoidOverlapping);
                    break;
                case HdDataFormat.ScaledUInt16:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16Array(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out bool hasClippedValue, indexOfValueToStartToAvoidOverlapping);
                    // The variable data must be serialized before the fixed row: the clipping bit
                    // is set in dataFlags here and only reaches the file when dataFlags is written
                    // below.
                    if (hasClippedValue)
                    {
                        // Data clipped.
                        dataFlags |= 0x10000000u;
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The order of these writes is the fixed row layout. Adding, removing or reordering a
            // field changes the bytes per row, while the returned size stays the constant from the
            // definition.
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
            HdHelper.SerializeDateTime(binaryWriter, tachoTimestamp);

            // The variable-size offset is written last, after any backward adjustment for skipped
            // values.
            binaryWriter.Write(variableSizeDataStreamPosition);

            // Recorded only after a row is written, so the next call for this entity trims against
            // this waveform.
            _previousWaveformInfos[dataEntity.Identifier] = newWaveformInfo;

            return DmsWaveformDataFileDefinition.FileDefinition.CurrentVersionInfo.RowSize; // must return always the same size whatever the real value is, use fix size from the definition
        }
    }
}
