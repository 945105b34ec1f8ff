/*
 * Writes one spectrum record as a fixed-size row plus a block of values in a separate
 * variable-size stream, and writes the data-format part of the file header.
 * WriteHeaderAdditionalPart stores the format and scale range. Serialize later uses them to encode
 * values, and the reader reads them back to decode. Serialize encodes the values first, then
 * writes the row fields in the exact order and widths that XmxSpectrumDataFile.TryParseRow
 * expects.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

using System;
using System.IO;

public static class XmxSpectrumDataFileRowWriter
{
    public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
    {
        // Both arguments are checked before anything is written, so a bad call leaves the header
        // stream untouched.
        if (binaryWriter == null) throw new ArgumentNullException(nameof(binaryWriter));
        if (dataFileOptions == null) throw new ArgumentNullException(nameof(dataFileOptions));
        
        HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
    }
    
    /// <summary>
    /// Returns the fixed row size and reports the byte count of the value block through
    /// sizeOfWrittenVariableSizeData. The row stores variableSizeDataStreamPosition as passed in,
    /// not the position of the variable-size writer. The reader later seeks to the stored value, so
    /// it has to match where this call's values were written.
    /// </summary>
    public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, 
        IHdDataFileOptions dataFileOptions, DateTime timeStamp, bool hasPhase, float[] values,
        int sourceWaveformSize, int samplingMode, float bandwidth,
        bool hasSpeed, float startSpeedValue, float endSpeedValue,
        long startDeltaTime, long endDeltaTime,
        float startSamplingFrequency, float endSamplingFrequency,
        float startDcValue, float endDcValue,
        float startCmvValue, float endCmvValue,
        int pointCountPerRotation,
        uint dataFlags,
        // Variable size data positions
        long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData
    )
    {
        // Values are encoded before the row is written because the out-of-range result can still
        // change dataFlags, which is part of the row.
        switch (dataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                // Fully unscaled. We even do not use the phase of the value here
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, values);
                break;
                
            case HdDataFormat.ScaledUInt16:
                // Scale only the values and consider the Phase since it can be restored later
                bool valuesOutOfScaleRange;
                if (hasPhase)
                {
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out valuesOutOfScaleRange);
                }
                else
                {
                    sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out valuesOutOfScaleRange);
                }

                if (valuesOutOfScaleRange)
                {
                    // Marks in the row's flags that at least one value did not fit the scale
                    // range.
                    dataFlags |= 0x10000000u;
                }
                break;
                
            default: 
                // An unknown format throws before either writer has been written to.
                throw new ArgumentOutOfRangeException();
        }
        
        // Write direct data
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        
        // samplingMode and bandwidth take the first 8 bytes after the timestamp; TryParseRow skips
        // them by starting at offset 8.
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
        
        binaryWriter.Write(sourceWaveformSize);
        binaryWriter.Write(hasPhase);
        // This is the last field, at bytes 70 to 77 after the timestamp; the reader seeks the
        // variable-size stream to it.
        binaryWriter.Write(variableSizeDataStreamPosition);
        
        // The constant is returned, not a count of the bytes written, so any change to the fields
        // above must be matched in RowSize.
        return XmxSpectrumDataFile.RowSize;
    }
}
