using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    /// <summary>
    /// Static helpers that write one fixed-size orbit row to the standard file and both waveforms
    /// to the variable size data file.
    /// </summary>
    public class XmxOrbitDataFileRowWriter
    {
        /// <summary>
        /// Write the header additional part for the data file.
        /// </summary>
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
        {
            if (binaryWriter == null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (dataFileOptions == null)
            {
                throw new ArgumentNullException(nameof(dataFileOptions));
            }

            // The format and scale bounds written here are what the reader later uses to decode
            // the waveforms, so they must match the options passed to Serialize for every row of
            // the file.
            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat,
                dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
        }

        /// <summary>
        /// Serialize the given parameters in the given binary writers.
        /// This file does not use compression.
        /// </summary>
        /// <param name="binaryWriter">The binary writer to serialize in.</param>
        /// <param name="variableSizeDataBinaryWriter">The binary writer to serialize the variable size data in.</param>
        /// <param name="dataFileOptions">The options defining the data file.</param>
        /// <param name="timeStamp">The timestamp.</param>
        /// <param name="xWaveformValue">The waveform value for the X axis.</param>
        /// <param name="yWaveformValue">The waveform value for the Y axis.</param>
        /// <param name="samplingMode">How the reading is sampled (time or revolution).</param>
        /// <param name="bandwidth">The bandwidth this reading is subject to (Hz).</param>
        /// <param name="hasSpeed">If the speed is available for this reading.</param>
        /// <param name="startSpeedValue">The speed value at the beginning of the waveform in rpm.</param>
        /// <param name="endSpeedValue">The speed value at the end of the waveform in rpm.</param>
        /// <param name="startDeltaTime">The delta time at the beginning of the waveform.</param>
        /// <param name="endDeltaTime">The delta time at the end of the waveform.</param>
        /// <param name="startSamplingFrequency">The sampling frequency value at the beginning of the waveform in Hz.</param>
        /// <param name="endSamplingFrequency">The sampling frequency value at the end of the waveform in Hz.</param>
        /// <param name="startDcValue">The DC value at the beginning of the waveform.</param>
        /// <param name="endDcValue">The DC value at the end of the waveform.</param>
        /// <param name="startCmvValue">The CMV value at the beginning of the waveform.</param>
        /// <param name="endCmvValue">The CMV value at the end of the waveform.</param>
        /// <param name="pointCountPerRotation">Indicates the number of points we have per rotation.</param>
        /// <param name="xWaveformDataFlags">
        /// The flags of the waveform data for the X axis.
        /// Indicates if the data is saturated, out of range, stale, or a sensor failure.
        /// </param>
        /// <param name="yWaveformDataFlags">
        /// The flags of the waveform data for the Y axis.
        /// Indicates if the data is saturated, out of range, stale, or a sensor failure.
        /// </param>
        /// <param name="variableSizeDataStreamPosition">The variable size data position.</param>
        /// <param name="sizeOfWrittenVariableSizeData">The size of the data written in the variable size data stream.</param>
        /// <returns>Returns the row size.</returns>
        public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter,
            IHdDataFileOptions dataFileOptions,
            DateTime timeStamp, float[] xWaveformValue, float[] yWaveformValue, int samplingMode,
            float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, long startDeltaTime, long endDeltaTime,
            float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue,
            int pointCountPerRotation, uint xWaveformDataFlags, uint yWaveformDataFlags, long variableSizeDataStreamPosition,
            out int sizeOfWrittenVariableSizeData)
        {
            // Reused for both axes; each scaling call overwrites it before it is tested.
            bool isScaledValueClippedUp;

            // Waveforms go to the variable size stream first, because in the scaled format the
            // clipping result must be folded into the flags before the flags are written to the
            // fixed row.
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    // The X waveform is always written before the Y waveform; the reader relies on
                    // this order at the stored position.
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter,
                        xWaveformValue);
                    sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter,
                        yWaveformValue);
                    break;

                case HdDataFormat.ScaledUInt16:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter,
                        xWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max,
                        out isScaledValueClippedUp);

                    // A value above the scale maximum was clipped during scaling, so the row
                    // records it by setting bit 0x10000000 in the X flags on top of the caller's
                    // flags.
                    if (isScaledValueClippedUp)
                    {
                        xWaveformDataFlags = xWaveformDataFlags | 0x10000000u;
                    }

                    sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter,
                        yWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max,
                        out isScaledValueClippedUp);

                    if (isScaledValueClippedUp)
                    {
                        // Same clipping marker for the Y axis, set independently of X.
                        yWaveformDataFlags = yWaveformDataFlags | 0x10000000u;
                    }

                    break;

                default:
                    // Only Float32 and UInt16Scaled are encoded; any other format is rejected
                    // before anything is written to the fixed row.
                    throw new ArgumentOutOfRangeException();
            }

            // The field order below defines the row layout and must stay in step with
            // XmxOrbitDataFileRowParser.TryParseRow and XmxOrbitDataFileRowParser.RowSize.
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            binaryWriter.Write(xWaveformDataFlags);
            binaryWriter.Write(yWaveformDataFlags);
            binaryWriter.Write(startDeltaTime);
            binaryWriter.Write(endDeltaTime);
            binaryWriter.Write(startSamplingFrequency);
            binaryWriter.Write(endSamplingFrequency);
            binaryWriter.Write(startDcValue);
            binaryWriter.Write(endDcValue);
            binaryWriter.Write(startCmvValue);
            binaryWriter.Write(endCmvValue);
            binaryWriter.Write(pointCountPerRotation);
            // Offset of this row's waveforms in the variable size data file, as passed in by the
            // caller.
            binaryWriter.Write(variableSizeDataStreamPosition);

            // The returned size is the constant row size, not a count of bytes actually written.
            return XmxOrbitDataFileRowParser.RowSize;
        }
    }
}
