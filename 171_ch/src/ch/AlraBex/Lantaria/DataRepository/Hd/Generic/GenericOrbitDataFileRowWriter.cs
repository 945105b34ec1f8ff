/*
 * Writes one generic orbit row: the X and Y waveforms go into the variable-size data stream, and
 * the fixed-size fields, including the offset of those waveforms, go into the row stream.
 * WriteHeaderAdditionalPart records the data format and scale range that Serialize later uses for
 * encoding, so a reader can decode the arrays with the same range. The field order in Serialize
 * has to stay in step with GenericOrbitDataFile.TryParseRow.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration;

using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    public static class GenericOrbitDataFileRowWriter
    {
        #region Methods

        public static void WriteHeaderAdditionalPart(System.IO.BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
        {
            if (binaryWriter == null)
            {
                throw new ArgumentNullException(nameof(binaryWriter));
            }

            if (dataFileOptions == null)
            {
                throw new ArgumentNullException(nameof(dataFileOptions));
            }

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(
                binaryWriter,
                dataFileOptions.DataFormat,
                dataFileOptions.ScaleRange.Min,
                dataFileOptions.ScaleRange.Max);
        }

        /// <summary>
        /// Returns the fixed row size rather than a measured count, and reports the bytes added to
        /// the variable-size stream through sizeOfWrittenVariableSizeData.
        /// variableSizeDataStreamPosition must be where that stream stood before this call, because
        /// it is stored as the row's pointer to the arrays written here.
        /// </summary>
        public static int Serialize(System.IO.BinaryWriter binaryWriter, System.IO.BinaryWriter variableSizeDataBinaryWriter,
            IHdDataFileOptions dataFileOptions,
            DateTime timeStamp,
            float[] xWaveformValue,
            float[] yWaveformValue,
            int samplingMode,
            float bandwidth,
            bool hasSpeed,
            float startSpeedValue,
            float endSpeedValue,
            uint xWaveformDataFlags,
            uint yWaveformDataFlags,
            long variableSizeDataStreamPosition,
            out int sizeOfWrittenVariableSizeData)
        {
            // The waveforms are written before the row so the approximation bit can still be added
            // to the flag words the row stores.
            switch (dataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    {
                        sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, xWaveformValue);
                        sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, yWaveformValue);
                        break;
                    }
                case HdDataFormat.ScaledUInt16:
                    {
                        sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                            variableSizeDataBinaryWriter, xWaveformValue,
                            dataFileOptions.ScaleRange.Min,
                            dataFileOptions.ScaleRange.Max,
                            out var valuesApproximated);
                        if (valuesApproximated)
                        {
                            // Set when the scaled encoding reports that some X values were
                            // approximated; the Y array gets its own bit below.
                            xWaveformDataFlags |= 0x10000000u;
                        }

                        sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                            variableSizeDataBinaryWriter, yWaveformValue,
                            dataFileOptions.ScaleRange.Min,
                            dataFileOptions.ScaleRange.Max,
                            out valuesApproximated);
                        if (valuesApproximated)
                        {
                            yWaveformDataFlags |= 0x10000000u;
                        }
                        break;
                    }
                default:
                    // Thrown before anything is written to either stream.
                    throw new ArgumentOutOfRangeException();
            }

            // The order here is timestamp, int, float, bool, float, float, uint, uint, long,
            // exactly the order and widths TryParseRow reads after the timestamp.
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            binaryWriter.Write(xWaveformDataFlags);
            binaryWriter.Write(yWaveformDataFlags);
            binaryWriter.Write(variableSizeDataStreamPosition);

            return GenericOrbitDataFile.RowSize;
        }

        #endregion
    }
}
