/*
 * Writes spectrum rows in the layout that the reader and DmsSpectrumDataFileRowParser expect.
 * WriteHeaderAdditionalPart adds the data format and scale range to a file header, and the reader
 * later loads these to decode waveforms. Serialize first writes the waveform into a separate
 * variable-size stream, then writes the fixed row into the main stream. The fixed row includes the
 * caller-supplied position of the waveform so the reader can seek back to it.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    public static class DmsSpectrumDataFileRowWriter
    {
        /// <summary>
        /// Both arguments are checked for null before anything is written, so a rejected call
        /// leaves the stream unchanged.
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

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
        }

        /// <summary>
        /// Returns the fixed row size and reports the bytes written to the variable-size stream
        /// separately through sizeOfWrittenVariableSizeData.
        /// </summary>
        public static int Serialize(BinaryWriter binaryWriter,
                                    BinaryWriter variableSizeDataBinaryWriter,
                                    IHdDataFileOptions dataFileOptions,
                                    DateTime timeStamp,
                                    Single[] values,
                                    int sourceWaveformSize,
                                    int samplingMode,
                                    Single bandwidth,
                                    Boolean hasSpeed,
                                    Single startSpeedValue,
                                    Single endSpeedValue,
                                    Int64 startDeltaTime,
                                    Int64 endDeltaTime,
                                    Single startSamplingFrequency,
                                    Single endSamplingFrequency,
                                    Single startDcValue,
                                    Single endDcValue,
                                    Single startCmvValue,
                                    Single endCmvValue,
                                    Int32 pointCountPerRotation,
                                    UInt32 dataFlags,
                                    Int64 variableSizeDataStreamPosition,
                                    out Int32 sizeOfWrittenVariableSizeData)
        {
            // The waveform is written first because the ScaledUInt16 encoder reports whether
            // phases were present. That result has to set bit 0x10000000 in dataFlags before the
            // flags are written into the fixed row.
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    sizeOfWrittenVariableSizeData = variableSizeDataBinaryWriter.SerializeFloatArrayAndLength(values);
                    break;
                case HdDataFormat.ScaledUInt16:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var hasPhases);
                    if (hasPhases)
                    {
                        dataFlags |= 0x10000000u;
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            binaryWriter.SerializeDateTime(timeStamp);
            // The sampling mode and bandwidth fill the first eight bytes after the timestamp; the
            // parser skips these and starts at offset 8.
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            // dataFlags already includes any phase bit added above.
            binaryWriter.Write(dataFlags);
            binaryWriter.Write(startDeltaTime);
            binaryWriter.Write(endDeltaTime);
            binaryWriter.Write(startSamplingFrequency);
            binaryWriter.Write(endSamplingFrequency);
            binaryWriter.Write(startDcValue);
            binaryWriter.Write(endDcValue);
            binaryWriter.Write(startCmvValue);
            binaryWriter.Write(endCmvValue);
            // pointCountPerRotation precedes sourceWaveformSize, which is the order the parser
            // reads them in.
            binaryWriter.Write(pointCountPerRotation);
            binaryWriter.Write(sourceWaveformSize);
            // The position is stored exactly as given, and the reader seeks the variable-size
            // stream to this value, so it has to be where the waveform written above begins.
            binaryWriter.Write(variableSizeDataStreamPosition);

            // The fields after the timestamp take 77 bytes (4+4+1+4+4+4+8+8+6×4+4+4+8), so 85
            // leaves eight bytes for the timestamp. The value is the same for both data formats.
            return 85; // Fixed rowSize for DmsSpectrumDataFileRowWriter in File FileVersion V3
        }
    }
}
