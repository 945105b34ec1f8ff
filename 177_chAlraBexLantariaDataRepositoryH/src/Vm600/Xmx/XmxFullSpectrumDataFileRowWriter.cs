/*
 * Writes one XMX full spectrum record in two parts: the spectrum arrays go to a separate
 * variable-size stream, and a fixed 89-byte row goes to the main stream, carrying the position of
 * those arrays. WriteHeaderAdditionalPart stores the data format and scale range in the file
 * header. Serialize must encode the arrays with that same format and range, because the reader
 * decodes them using the header values. The field order of the row matches RowSize and the offsets
 * in TryParseRow.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

using System;
using System.IO;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

/// <summary>
/// Class used to write XMX full spectrum data file rows
/// </summary>
public class XmxFullSpectrumDataFileRowWriter
{
    /// <summary>
    /// Writes the additional part of the header
    /// </summary>
    /// <param name="binaryWriter">binary writer</param>
    /// <param name="dataFileOptions">options of the data file</param>
    /// <exception cref="ArgumentNullException">if binaryWritter or dataFileOptions is null</exception>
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

        // Writes the data format and the scale range min and max after the common header. The
        // reader gets these back through TryReadHeader of the same helper class to choose its
        // decoder and scale range.
        HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(
            binaryWriter,
            dataFileOptions.DataFormat,
            dataFileOptions.ScaleRange.Min,
            dataFileOptions.ScaleRange.Max);
    }

    /// <summary>
    /// Serialize data into the file
    /// Returns the number of bytes written into file foreach item
    /// </summary>
    /// <returns>bytes written</returns>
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
        long variableSizeDataStreamPosition,
        out int sizeOfWrittenVariableSizeData)
    {
        // The variable-size arrays are written before the fixed row because the scaled encoding
        // can raise PhaseNotValid, and that flag must end up in the flag fields written below.
        switch (dataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                // Each array is written together with its length. sizeOfWrittenVariableSizeData
                // receives the byte count for X plus the byte count for Y.
                sizeOfWrittenVariableSizeData =
                    HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, xSpectrumValues);
                sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter,
                    ySpectrumValues);
                break;
            case HdDataFormat.ScaledUInt16:
                // Values are scaled to 16-bit integers within the options' scale range. When the
                // helper reports xSpectrumPhaseNotValid, PhaseNotValid is OR-ed into the local
                // copy of the X flags without clearing any other bits.
                sizeOfWrittenVariableSizeData =
                    HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter,
                        xSpectrumValues, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max,
                        out var xSpectrumPhaseNotValid);
                if (xSpectrumPhaseNotValid)
                {
                    xSpectrumDataFlags |= (uint)XmxDataFlags.PhaseNotValid;
                }

                sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(
                    variableSizeDataBinaryWriter,
                    ySpectrumValues, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max,
                    out var ySpectrumPhaseNotValid);
                // Y is handled the same way as X, and only its own flag word is changed.
                if (ySpectrumPhaseNotValid)
                {
                    ySpectrumDataFlags |= (uint)XmxDataFlags.PhaseNotValid;
                }

                break;
            default:
                // An unsupported format throws before anything is written to either stream.
                throw new ArgumentOutOfRangeException();
        }

        // The fixed row follows the RowSize layout field by field. BinaryWriter writes a bool as 1
        // byte, an int, uint or float as 4 bytes and a long as 8, so this order cannot change
        // without changing TryParseRow to match.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        binaryWriter.Write(samplingMode);
        binaryWriter.Write(bandwidth);
        binaryWriter.Write(hasSpeed);
        binaryWriter.Write(startSpeedValue);
        binaryWriter.Write(endSpeedValue);
        binaryWriter.Write(xSpectrumDataFlags);
        binaryWriter.Write(ySpectrumDataFlags);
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
        // This is the offset the reader seeks to in TryParseVariableSizeDataRow. It is supplied by
        // the caller, not taken from variableSizeDataBinaryWriter.
        binaryWriter.Write(variableSizeDataStreamPosition);

        // The constant row size is returned whatever the spectrum lengths; those are counted
        // separately in sizeOfWrittenVariableSizeData.
        return XmxFullSpectrumDataFile.RowSize;
    }
}
