/*
 * Writes the waveform-specific header fields and then fixed-size rows for waveform data files.
 * Each row's sample array goes to a separate variable-size data stream, while the scalar columns
 * and the samples' position go to the main stream. One instance remembers the last waveform
 * written for each data entity identifier. For rows with sampling mode 1, it skips leading samples
 * that overlap that previous waveform and moves the recorded position back, so the row points into
 * the previous waveform's stored samples for the shared part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataAccess.WaveformDataItem
{
    internal class WaveformDataFileRowWriter
    {
        /// <summary>
        /// Last waveform written for each entity identifier. An entry is replaced only after a row
        /// is fully written, so a row skipped because every sample overlapped leaves the previous
        /// entry in place.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, WaveformInfo> _previousWaveformInfos = new Dictionary<ILantariaDataEntityIdentifier, WaveformInfo>();

        #region Static Methods

        /// <summary>
        /// Throws ArgumentNullException for a null writer or options. A null dataEntity throws
        /// ArgumentException, as does an entity that is not an IWaveformDataEntity, because the
        /// as-cast yields null in both cases. The data format and scale range are written before
        /// the point count.
        /// </summary>
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
        {
            #region Sanity Checks

            if (binaryWriter == null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (dataFileOptions == null)
            {
                throw new ArgumentNullException(nameof(dataFileOptions));
            }

            var waveformDataEntity = dataEntity as IWaveformDataEntity;
            if (waveformDataEntity == null)
            {
                throw new ArgumentException(Properties.Resources.exception_ArgumentWrongType);
            }

            #endregion

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);

            //Write point count
            HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter, waveformDataEntity.PointCount);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the main-stream row size, or 0 when nothing was written. The sample bytes
        /// actually written come back through sizeOfWrittenVariableSizeData so the caller can
        /// advance its position.
        /// </summary>
        public int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, IWaveformDataEntity dataEntity, DateTime timestamp, float[] values, int samplingMode, float samplingBandwidth, float samplingRate,
                             bool hasSpeed, float startSpeedValue, float endSpeedValue, uint dataFlags, float minValue, DateTime timeOfMinValue, float maxValue, DateTime timeOfMaxValue, float meanValue, float stdDeviation, long variableSizeDataStreamPosition,
                             out int sizeOfWrittenVariableSizeData)
        {
            var samplingSettings = dataEntity.Sampling;

            var waveformStartTimeValue = timestamp;

            var step = TimeSpan.Zero;

            var waveformInfo = new WaveformInfo(samplingSettings, waveformStartTimeValue, step, hasSpeed ? endSpeedValue : null, values, null);

            // Number of leading samples skipped because the previous waveform of the same entity
            // already stored them. It stays 0 at stream position 0, for any sampling mode other
            // than 1, and for the first waveform of an entity.
            var indexToAvoidInDataWritting = 0;
            if ((variableSizeDataStreamPosition > 0)
                && (samplingMode == 1)
                && _previousWaveformInfos.TryGetValue(dataEntity.Identifier, out var previousWaveformInfo))
            {
                indexToAvoidInDataWritting = waveformInfo.GetIndexToAvoidOverlapping(previousWaveformInfo, out var _);

                // Moves the recorded position back by the skipped samples' byte size so it lands
                // inside the previous waveform's data. With 3 overlapping points, it moves back 12
                // bytes for Float and 6 bytes for ScaledUInt16.
                switch (dataFileOptions.DataFormat)
                {
                    case HdDataFormat.Float:
                        variableSizeDataStreamPosition -= indexToAvoidInDataWritting * sizeof(float);
                        break;
                    case HdDataFormat.ScaledUInt16:
                        variableSizeDataStreamPosition -= indexToAvoidInDataWritting * sizeof(Int16);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // When every sample overlaps, neither a row nor samples are written, and the
                // previous waveform entry is kept.
                if (indexToAvoidInDataWritting > values.Length - 1)
                {
                    sizeOfWrittenVariableSizeData = 0;
                    return 0;
                }
            }

            // Samples are written before the row because the ScaledUInt16 saturation result has to
            // be folded into dataFlags, which is itself a row column.
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArray(variableSizeDataBinaryWriter, values, indexToAvoidInDataWritting);
                    break;
                case HdDataFormat.ScaledUInt16:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16Array(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var saturated, indexToAvoidInDataWritting);
                    if (saturated)
                    {
                        //data saturation detected flag
                        dataFlags = dataFlags | 0x10000000u;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            //timestamp (signal file column)
            HdHelper.SerializeDateTime(binaryWriter, timestamp);

            //sampling mode (signal file column)
            binaryWriter.Write(samplingMode);

            //sampling bandwidth (signal file column)
            binaryWriter.Write(samplingBandwidth);

            //sampling rate (signal file column)
            binaryWriter.Write(samplingRate);

            //is speed available (signal file column)
            binaryWriter.Write(hasSpeed);

            //first channel value (signal file column)
            binaryWriter.Write(startSpeedValue);

            //second channel value (signal file column)
            binaryWriter.Write(endSpeedValue);

            //data flags (signal file column)
            binaryWriter.Write(dataFlags);

            //min value (signal file column)
            binaryWriter.Write(minValue);

            //time of min value (signal file column)
            HdHelper.SerializeDateTime(binaryWriter, timeOfMinValue);

            //max value (signal file column)
            binaryWriter.Write(maxValue);

            //time of max value (signal file column)
            HdHelper.SerializeDateTime(binaryWriter, timeOfMaxValue);

            //mean value (signal file column)
            binaryWriter.Write(meanValue);

            //standard deviation (signal file column)
            binaryWriter.Write(stdDeviation);

            //position (signal file column)
            binaryWriter.Write(variableSizeDataStreamPosition);

            // Recorded only after a row is written, so the next row of this entity is compared
            // against this waveform.
            _previousWaveformInfos[dataEntity.Identifier] = waveformInfo;

            return WaveformDataFileHelper.RowSize;
        }

        #endregion
    }
}
