using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Data.Generic;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Write 1x <see cref="LantariaFileHeader"/> header before writing rows with following values:<br/>
    /// - <see cref="IHdDataFileDefinition.DataRepositoryContentId"/> ("Generic Spectrum data")
    /// </summary>
    public static class GenericSpectrumDataFileRowWriter
    {
        /// <summary>
        /// Values written in this order:
        /// - <see cref="HdDataFormat"/> (<see cref="HdDataFormat"/>)
        /// - First range min and max (<see cref="Single"/>, <see cref="Single"/>)
        /// </summary>
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
        {
            // Writes the data format and scale range after the common header. Readers need these
            // values to decode the variable-size data.
            if (binaryWriter == null)
                throw new ArgumentNullException(nameof(binaryWriter));

            if (dataFileOptions == null)
                throw new ArgumentNullException(nameof(dataFileOptions));

            HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
        }

        /// <param name="binaryWriter">Original BinaryWriter</param>
        /// <param name="variableSizeDataBinaryWriter">Variable size data BinaryWriter</param>
        /// <param name="dataFileOptions">
        /// A set of parameters allowing to save and restore data in certain format,
        /// e.g. element block serializer, scale range and data format (float or int16).
        /// </param>
        /// <param name="timeStamp">Row timestamp</param>
        /// <param name="hasPhase">Indicates if the element(s) has a phase value</param>
        /// <param name="values">Element(s) values</param>
        /// <param name="samplingMode">Sampling mode</param>
        /// <param name="bandwidth">Bandwidth value</param>
        /// <param name="hasSpeed">Indicates if speed value is available</param>
        /// <param name="startSpeedValue">Start speed value</param>
        /// <param name="endSpeedValue">End speed value</param>
        /// <param name="dataFlags">Generic data flags</param>
        /// <param name="variableSizeDataStreamPosition">Variable size data stream position</param>
        /// <param name="sizeOfWrittenVariableSizeData">Size of written variable size data</param>
        /// <returns>Row size in bytes</returns>
        public static int Serialize(
            BinaryWriter binaryWriter,
            BinaryWriter variableSizeDataBinaryWriter,
            IHdDataFileOptions dataFileOptions,
            DateTime timeStamp,
            bool hasPhase,
            float[] values,
            int samplingMode,
            float bandwidth,
            bool hasSpeed,
            float startSpeedValue,
            float endSpeedValue,
            uint dataFlags,
            long variableSizeDataStreamPosition,
            out int sizeOfWrittenVariableSizeData)
        {
            // If the value array is null, the wrote data size is always set to 0
            switch (dataFileOptions.DataFormat)
            {
                // Values go to the variable-size stream first, so the NaN flag computed there can
                // still be set in the fixed row.
                case HdDataFormat.Float:
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, values);
                    break;

                case HdDataFormat.ScaledUInt16:
                    bool hasNaNValues;

                    if (hasPhase)
                    {
                        sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out hasNaNValues);
                    }
                    else
                    {
                        sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out hasNaNValues);
                    }

                    // NaN cannot be represented as a scaled integer, so its presence is recorded
                    // in the row's flags instead.
                    if (hasNaNValues)
                        dataFlags |= (uint)GenericDataFlags.ContainsNaNValues;

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The field order must match RowSize and TryParseRow: timestamp, mode, bandwidth,
            // has-speed, start, end, flags, has-phase, position.
            HdHelper.SerializeDateTime(binaryWriter, timeStamp);
            binaryWriter.Write(samplingMode);
            binaryWriter.Write(bandwidth);
            binaryWriter.Write(hasSpeed);
            binaryWriter.Write(startSpeedValue);
            binaryWriter.Write(endSpeedValue);
            binaryWriter.Write(dataFlags);
            binaryWriter.Write(hasPhase);
            // This is the offset the reader later seeks to in the variable-size stream; the caller
            // supplies it.
            binaryWriter.Write(variableSizeDataStreamPosition);

            return GenericSpectrumDataFile.RowSize;
        }
    }
}
