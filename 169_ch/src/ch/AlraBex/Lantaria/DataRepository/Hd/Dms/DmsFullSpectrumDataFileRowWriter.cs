/*
 * Writes one full spectrum row. The X and Y spectrum arrays go to a separate variable-size stream,
 * and a fixed 89-byte row goes to the main stream, recording where its arrays start.
 * WriteHeaderAdditionalPart stores the data format and scale range that the reader later uses to
 * decode the arrays, so it needs the same options that are passed to Serialize. Serialize writes
 * the arrays before the row, so any out-of-scale result can be set in the flag words written into
 * that row. The field order matches the offsets that DmsFullSpectrumDataFile.TryParseRow reads.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    public class DmsFullSpectrumDataFileRowWriter
    {
        /// <summary>
        /// Holds no state; both methods are static.
        /// </summary>
        public DmsFullSpectrumDataFileRowWriter()
        {
        }

        /// <summary>
        /// Both arguments are checked for null because the data format and scale range are read
        /// from the options.
        /// </summary>
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter,
                                                     IHdDataFileOptions dataFileOptions)
        {
            if (binaryWriter == null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (dataFileOptions == null)
            {
                throw new ArgumentNullException(nameof(dataFileOptions));
            }

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter,
                                                                                dataFileOptions.DataFormat,
                                                                                dataFileOptions.ScaleRange.Min,
                                                                                dataFileOptions.ScaleRange.Max);
        }

        /// <summary>
        /// Returns RowSize as the count written to the main stream, and the number of variable-size
        /// bytes through sizeOfWrittenVariableSizeData, so the caller can advance its position for
        /// the next row. variableSizeDataStreamPosition is written as given, not read from the
        /// stream, so the caller must pass the offset where these arrays begin.
        /// </summary>
        public static int Serialize(BinaryWriter binaryWriter,
                                    BinaryWriter variableSizeDataBinaryWriter,
                                    IHdDataFileOptions dataFileOptions,
                                    DateTime timeStamp,
                                    float[] xSpectrumValues,
                                    float[] ySpectrumValues,
                                    int sourceWaveformSize,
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
                                    uint xSpectrumDataFlags,
                                    uint ySpectrumDataFlags,
                                    long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
        {
            // An unknown format throws before anything is written to either stream.
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    {
                        // Float format writes X then Y as length-prefixed float arrays; the scale
                        // range is ignored and no OutOfScale flag is set.
                        sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter,
                                                                                              xSpectrumValues);

                        sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter,
                                                                                                ySpectrumValues);
                        break;
                    }

                case HdDataFormat.ScaledUInt16:
                    {
                        // The scaled format encodes against the options' scale range. When any X
                        // value lies outside it, OutOfScale is added to the X flag word. That word
                        // is a by-value copy, so only the written row carries the change.
                        sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter,
                                                                                                                      xSpectrumValues,
                                                                                                                      dataFileOptions.ScaleRange.Min,
                                                                                                                      dataFileOptions.ScaleRange.Max,
                                                                                                                      out var hasSpectrumXOutOfScaleRange);

                        if (hasSpectrumXOutOfScaleRange)
                        {
                            xSpectrumDataFlags |= (uint)DmsDataFlags.OutOfScale;
                        }

                        // Y is written after X, in the same order the reader expects, and gets its
                        // own OutOfScale flag.
                        sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter,
                                                                                                                       ySpectrumValues,
                                                                                                                       dataFileOptions.ScaleRange.Min,
                                                                                                                       dataFileOptions.ScaleRange.Max,
                                                                                                                       out var hasSpectrumYOutOfScaleRange);

                        if (hasSpectrumYOutOfScaleRange)
                        {
                            ySpectrumDataFlags |= (uint)DmsDataFlags.OutOfScale;
                        }

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The fixed row starts with the timestamp, then samplingMode and bandwidth, which the
            // parser skips by starting at offset 8, then the fields TryParseRow reads in the same
            // order.
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            binaryWriter.Write(xSpectrumDataFlags);
            binaryWriter.Write(ySpectrumDataFlags);
            // Both delta times are written as 8-byte longs; the parser reads each back as a
            // TimeSpan at offsets 25 and 33.
            binaryWriter.Write(startDeltaTime);
            binaryWriter.Write(endDeltaTime);
            binaryWriter.Write(startSamplingFrequency);
            binaryWriter.Write(endSamplingFrequency);
            binaryWriter.Write(startDcValue);
            binaryWriter.Write(endDcValue);
            binaryWriter.Write(startCmvValue);
            binaryWriter.Write(endCmvValue);
            binaryWriter.Write(pointCountPerRotation);
            binaryWriter.Write(sourceWaveformSize);
            // The last 8 bytes of the row; the reader seeks the variable-size stream to this value
            // before reading X and Y.
            binaryWriter.Write(variableSizeDataStreamPosition);

            // A constant, not a count of bytes actually written; it matches only while the fields
            // above add up to 89 bytes together with the timestamp.
            return DmsFullSpectrumDataFile.RowSize;
        }
    }
}
