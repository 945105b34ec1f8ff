/*
 * Reads back one stator-shape waveform row: the fixed-size part and, from a second stream, the
 * matching record of sample values and probe numbers. TryParseRow decodes the bytes that follow
 * the row timestamp at fixed offsets. One of its outputs, variableSizeDataStreamPosition, is the
 * offset a caller passes to TryParseVariableSizeDataRow, together with the data format and scale
 * range taken from the file header. The row writer emits the same fields in the same order, and
 * FileVersion and RowSize are shared with the file definition, the counter and the reader.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public static class HydroStatorShapeWaveformDataFile
{
    /// <summary>
    /// Decodes the 90 bytes after the timestamp in three groups: sampling mode and bandwidth (8
    /// bytes), speed flag and speed (5), flags and rotation direction (5), then sixteen 4-byte
    /// values and one 8-byte stream position (72). With RowSize at 98, this leaves 8 bytes for the
    /// timestamp. On the first field that fails to parse, it logs and returns false, and the fields
    /// after it keep the NaN, zero or default values set at the top.
    /// </summary>
    public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out HydroSamplingSettings samplingSettings,
        out bool hasSpeed,
        out float speed,
        out float minimumGapValue,
        out float minimumGapAngle,
        out int minimumGapPoleNumber,
        out float maximumGapValue,
        out float maximumGapAngle,
        out int maximumGapPoleNumber,
        out float averageGapValue,
        out float statorRoundnessValue,
        out float statorEccentricityAmplitude,
        out float statorEccentricityPhase,
        out float statorEllipticityAmplitude,
        out float statorEllipticityPhase,
        out RotationDirection rotationDirection,
        out DataFlags dataFlags,
        out float minValue,
        out float maxValue,
        out float meanValue,
        out float stdDeviation,
        out long variableSizeDataStreamPosition)
    {
        // index marks the start of the current field group and advances by that group's byte size,
        // so these offsets must match the write order in the row writer.
        var index = 0;
        samplingSettings = null;
        hasSpeed = false;
        // C# requires every out parameter to be assigned before the first return; NaN marks the
        // float fields that have not been read.
        speed = minimumGapValue = minimumGapAngle = maximumGapValue = maximumGapAngle = averageGapValue = statorRoundnessValue = float.NaN;
        statorEccentricityAmplitude = statorEccentricityPhase = statorEllipticityAmplitude = statorEllipticityPhase = float.NaN;
        minValue = maxValue = meanValue = stdDeviation = float.NaN;
        minimumGapPoleNumber = maximumGapPoleNumber = 0;
        rotationDirection = default;
        dataFlags = DataFlags.None;
        variableSizeDataStreamPosition = 0L;

        // Offsets 0 and 4 hold the sampling mode as an int and the bandwidth as a float.
        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out var samplingMode) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + sizeof(int), out var bandwidth))
        {
            _logger.Error($"Error reading sampling settings from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        samplingSettings = new HydroSamplingSettings((SamplingMode)samplingMode, bandwidth);
        index += sizeof(int) + sizeof(float);

        // sizeof(bool) is 1, matching the single byte BinaryWriter writes for a bool, so speed
        // starts at offset 8 + 1 = 9.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + sizeof(bool), out speed))
        {
            _logger.Error($"Error reading speed from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        index += sizeof(bool) + sizeof(float);

        // Offset 13 holds the flags as a 4-byte unsigned value, and offset 17 holds the rotation
        // direction as one byte; the log message names only the flags.
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags) ||
            !HdHelper.TryParseEnumFromByte(rowBytesWithoutTimestamp, index + sizeof(uint), out rotationDirection))
        {
            _logger.Error($"Error reading data flags from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        index += sizeof(uint) + sizeof(byte);

        // From offset 18 each value takes 4 bytes, except the final long. For example,
        // maximumGapValue sits at 18 + 12 = 30, and the stream position sits at 18 + 64 = 82,
        // ending at byte 90.
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out minimumGapValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 4, out minimumGapAngle) ||
            !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 8, out minimumGapPoleNumber) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 12, out maximumGapValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 16, out maximumGapAngle) ||
            !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 20, out maximumGapPoleNumber) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 24, out averageGapValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 28, out statorRoundnessValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 32, out statorEccentricityAmplitude) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 36, out statorEccentricityPhase) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 40, out statorEllipticityAmplitude) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 44, out statorEllipticityPhase) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 48, out minValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 52, out maxValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 56, out meanValue) ||
            !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 60, out stdDeviation) ||
            !HdHelper.TryParseLong(rowBytesWithoutTimestamp, index + 64, out variableSizeDataStreamPosition))
        {
            _logger.Error($"Error reading stator shape values from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Seeks the variable-size stream to the row's stored position, then reads the sample array in
    /// the header's format, followed by the probe-number array. ScaledUInt16 samples are mapped
    /// back to floats using rangeMin and rangeMax. An unknown format throws rather than returning
    /// false, and probeNumbers stays null if the sample array cannot be read.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(
        BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out float[] values,
        out int[] probeNumbers)
    {
        // Each record is located by absolute position, so wherever the reader was left by an
        // earlier read does not matter.
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        probeNumbers = null;
        switch (dataFormat)
        {
            case HdDataFormat.Float:
            {
                if (!HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out values))
                {
                    return false;
                }

                break;
            }
            case HdDataFormat.ScaledUInt16:
            {
                if (!HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(
                        binaryReader,
                        rangeMin,
                        rangeMax,
                        out values))
                {
                    return false;
                }

                break;
            }
            default:
            {
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }

        // Probe numbers are read directly after the samples, in the order the row writer appends
        // them.
        return HdHelper.TryDeserializeIntArray(binaryReader, out probeNumbers);
    }

    private static readonly Logger _logger =
        LoggerProvider.GetLogger( typeof(HydroStatorShapeWaveformDataFile).FullName );

    /// <summary>
    /// Version recorded for this file type through the file definition.
    /// </summary>
    public static readonly Version FileVersion = new Version( 4, 0 );

    /// <summary>
    /// Bytes per fixed-size row, including the timestamp. The counter, reader and definition use it
    /// to step through rows, and the row writer returns it as the number of bytes written.
    /// </summary>
    public static readonly int RowSize = 98;
}
