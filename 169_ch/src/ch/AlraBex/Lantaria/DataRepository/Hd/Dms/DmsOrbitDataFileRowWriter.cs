using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
///     Represent a writer for OrbitDataFile row.
/// </summary>
public partial class DmsOrbitDataFileRowWriter
{
    /// <summary>
    /// OR'd into a vector's flags when some of its values fell outside the scale range during
    /// 16-bit scaling.
    /// </summary>
    private const uint DECREASED_VALUE_FLAG = 0x10000000;

    /// <summary>
    ///     Writes the additional header part.
    /// </summary>
    /// <param name="binaryWriter">The binary writer.</param>
    /// <param name="dataFileOptions">The data file options.</param>
    /// <exception cref="ArgumentNullException">
    ///     <para><paramref name="binaryWriter" /> is <b>null</b>.</para>
    ///     <para>- or -</para>
    ///     <para><paramref name="dataFileOptions" /> is <b>null</b>.</para>
    /// </exception>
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

        HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(
            binaryWriter,
            dataFileOptions.DataFormat,
            dataFileOptions.ScaleRange.Min,
            dataFileOptions.ScaleRange.Max);
    }

    /// <summary>
    ///     Serializes.
    /// </summary>
    /// <param name="binaryWriter">The binary writer.</param>
    /// <param name="variableSizeDataBinaryWriter">The variable size data binary writer.</param>
    /// <param name="dataFileOptions">The data file options.</param>
    /// <param name="timeStamp">The time stamp.</param>
    /// <param name="xWaveformValue">The x-Waveform value.</param>
    /// <param name="yWaveformValue">The y waveform value.</param>
    /// <param name="samplingMode">The sampling mode.</param>
    /// <param name="bandwidth">The bandwidth.</param>
    /// <param name="hasSpeed">If true, has speed.</param>
    /// <param name="startSpeedValue">The start speed value.</param>
    /// <param name="endSpeedValue">The end speed value.</param>
    /// <param name="startDeltaTime">The start delta time.</param>
    /// <param name="endDeltaTime">The end delta time.</param>
    /// <param name="startSamplingFrequency">The start sampling frequency.</param>
    /// <param name="endSamplingFrequency">The end sampling frequency.</param>
    /// <param name="startDcValue">The start dc value.</param>
    /// <param name="endDcValue">The end dc value.</param>
    /// <param name="startCmvValue">The start CMV value.</param>
    /// <param name="endCmvValue">The end CMV value.</param>
    /// <param name="pointCountPerRotation">The number of point per rotation.</param>
    /// <param name="xWaveformDataFlags">The x Waveform Data Flags.</param>
    /// <param name="yWaveformDataFlags">The y Waveform Data Flags.</param>
    /// <param name="tachoTimestamp">The Tacho TimeStamp.</param>
    /// <param name="variableSizeDataStreamPosition">Position of the variable size data stream.</param>
    /// <param name="sizeOfWrittenVariableSizeData">Size of the written variable size data.</param>
    /// <returns>The number of written bytes.</returns>
    public static int Serialize(
        BinaryWriter binaryWriter,
        BinaryWriter variableSizeDataBinaryWriter,
        IHdDataFileOptions dataFileOptions,
        DateTime timeStamp,
        float[] xWaveformValue,
        float[] yWaveformValue,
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
        uint xWaveformDataFlags,
        uint yWaveformDataFlags,
        DateTime tachoTimestamp,
        long variableSizeDataStreamPosition,
        out int sizeOfWrittenVariableSizeData)
    {
        // The variable-size values are written before the fixed row. The row stores
        // variableSizeDataStreamPosition, which is the offset where these values start.
        switch (dataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(
                    variableSizeDataBinaryWriter,
                    xWaveformValue);
                sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(
                    variableSizeDataBinaryWriter,
                    yWaveformValue);
                break;

            case HdDataFormat.ScaledUInt16:
                sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                    variableSizeDataBinaryWriter,
                    xWaveformValue,
                    dataFileOptions.ScaleRange.Min,
                    dataFileOptions.ScaleRange.Max,
                    out var outOfBounds);
                // The flag is set on the local copy only, so it must be set before the flags are
                // written into the row below.
                if (outOfBounds)
                {
                    xWaveformDataFlags |= DECREASED_VALUE_FLAG;
                }

                sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(
                    variableSizeDataBinaryWriter,
                    yWaveformValue,
                    dataFileOptions.ScaleRange.Min,
                    dataFileOptions.ScaleRange.Max,
                    out outOfBounds);
                if (outOfBounds)
                {
                    yWaveformDataFlags |= DECREASED_VALUE_FLAG;
                }

                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        // The field order is the on-disk layout and must match the reader for the current version.
        // Without the two timestamps the fields take 77 bytes. With two 8-byte timestamps that
        // gives ROW_SIZE_V04_00 = 93.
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
        HdHelper.SerializeDateTime(binaryWriter, tachoTimestamp);
        binaryWriter.Write(variableSizeDataStreamPosition);

        // Returns the declared row size, not a count of the bytes written. Adding or removing a
        // field needs a new version row size in DmsOrbitDataFileDefinition.
        return DmsOrbitDataFileDefinition.FileDefinition.CurrentVersionInfo.RowSize;
    }
}
