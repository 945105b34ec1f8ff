/*
 * Writes hydro waveform data files in the layout HydroWaveformDataFile reads.
 * WriteHeaderAdditionalPart adds the data format, scale range and point count after the common
 * header. Serialize writes one row in two parts: the value array into the variable-size stream,
 * then the fixed-size row into the main stream. The row records where the values start, which the
 * caller passes in. The writer also keeps the latest waveform info for each data entity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    public class HydroWaveformDataFileRowWriter
    {
        #region Methods

        /// <summary>
        /// Writes the data-format part (format and scale range) and then the waveform part (point
        /// count), the extra header fields the reader's TryReadHeader takes in.
        /// </summary>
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

            // Only waveform entities are accepted, because their point count is written into the
            // header.
            if (dataEntity is not IWaveformDataEntity waveformDataEntity)
            {
                throw new ArgumentException($"{nameof(dataEntity)} has to be of type {nameof(IWaveformDataEntity)}");
            }

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(
                binaryWriter,
                dataFileOptions.DataFormat,
                dataFileOptions.ScaleRange.Min,
                dataFileOptions.ScaleRange.Max);

            HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter, waveformDataEntity.PointCount);
        }

        /// <summary>
        /// The values are written first so an out-of-scale result can set a flag before the fixed
        /// row is written. The fixed fields are then written in the same order and sizes that
        /// TryParseRow reads them. The return value is the fixed row size; the number of bytes
        /// written to the variable-size stream comes back in sizeOfWrittenVariableSizeData.
        /// </summary>
        public int Serialize(
            BinaryWriter binaryWriter, // Fixed size data part
            BinaryWriter variableSizeDataBinaryWriter,
            IHdDataFileOptions dataFileOptions,
            IWaveformDataEntity dataEntity,
            DateTime timeStamp,
            float[] values,
            int samplingMode, // typeless SamplingMode
            float bandwidth,
            bool hasSpeed,
            float startSpeedValue,
            float endSpeedValue,
            long startDeltaTime,
            long endDeltaTime,
            long synchronizationIndexOffset,
            int pointCountPerRotation,
            uint dataFlags,
            float minValue,
            DateTime timeOfMinValue,
            float maxValue,
            DateTime timeOfMaxValue,
            float meanValue,
            float stdDeviation,
            long variableSizeDataStreamPosition, // The position inside the variable size part of this data file, where the float array gets serialized
            out int sizeOfWrittenVariableSizeData)
        {
            var samplingSettings = dataEntity.Sampling;
            var startTime = timeStamp;
            // Only the end delta time, given in ticks, goes into the stored info; the start delta
            // is written to the row but not kept here.
            var deltaTime = TimeSpan.FromTicks(endDeltaTime);
            var yData = values;
            // The stored speed is the end speed, or null when the waveform has no speed.
            var speed = hasSpeed ? endSpeedValue : (float?) null;

            var waveformInfo = new WaveformInfo(
                samplingSettings,
                startTime,
                deltaTime,
                speed,
                yData,
                null);

            switch (dataFileOptions.DataFormat)
            {
                case Hd.HdDataFormat.Float:

                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, values);
                    break;

                // Values outside the scale range are stored as scaled UInt16 values; if the helper
                // reports overflow or underflow, the row's OutOfScale flag is set so readers know
                // some values were cut to the range.
                case Hd.HdDataFormat.ScaledUInt16:

                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                        variableSizeDataBinaryWriter,
                        values,
                        dataFileOptions.ScaleRange.Min,
                        dataFileOptions.ScaleRange.Max,
                        out var overflowOrUnderflowHasOccured);

                    if (overflowOrUnderflowHasOccured)
                    {
                        dataFlags |= (uint) Data.Hydro.DataFlags.OutOfScale;
                    }

                    break;

                default:
                    // Any other format throws before anything is written to the fixed-size stream.
                    throw new ArgumentOutOfRangeException();
            }

            // Write fixed size data for this row
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            // Must match TryParseRow exactly: mode int, bandwidth float, hasSpeed as one byte, two
            // speeds, flags as uint, three 8-byte tick counts and points per rotation.
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            binaryWriter.Write(dataFlags);
            binaryWriter.Write(startDeltaTime);
            binaryWriter.Write(endDeltaTime);
            binaryWriter.Write(synchronizationIndexOffset);
            binaryWriter.Write(pointCountPerRotation);

            // Each DateTime here takes the same 8 bytes that TryParseRow steps over with
            // sizeof(long).
            binaryWriter.Write(minValue);
            HdHelper.SerializeDateTime(binaryWriter, timeOfMinValue);
            binaryWriter.Write(maxValue);
            HdHelper.SerializeDateTime(binaryWriter, timeOfMaxValue);
            binaryWriter.Write(meanValue);
            binaryWriter.Write(stdDeviation);

            // Last field of the row; the reader seeks to this position to read the values.
            binaryWriter.Write(variableSizeDataStreamPosition);

            // Replaces any earlier entry for the same entity, so only the latest row's info is
            // kept.
            m_previousWaveformInfos[dataEntity.Identifier] = waveformInfo;

            // Always the fixed row size, whatever the number of values.
            return HydroWaveformDataFile.RowSize;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Latest waveform info for each entity identifier, kept for the lifetime of this writer
        /// instance.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, WaveformInfo> m_previousWaveformInfos = new();

        #endregion
    }
}
