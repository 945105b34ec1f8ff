/*
 * Defines and decodes the fixed-size row of an XMX full spectrum data file, and the variable-size
 * spectrum block that each row points to. RowSize adds up the field widths to 89 bytes. The first
 * 8 of those bytes are the timestamp, so the remaining 81 are what TryParseRow and
 * TryParseRowSpeed receive as rowBytesWithoutTimestamp. TryParseRow walks the fields in write
 * order and yields, among other values, the absolute position that TryParseVariableSizeDataRow
 * then seeks to in the companion stream to read the X and Y spectra. The byte layout must stay in
 * step with the row writer's write order and with the offsets used here.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

/// <summary>
/// Helper object for XMX full spectrum data file handling
/// </summary>
public static class XmxFullSpectrumDataFile
{
    /// <summary>
    /// File Version
    /// </summary>
    public static readonly Version FileVersion = new Version(1, 0);

    /// <summary>
    /// Size of a row in bytes
    /// </summary>
    public static readonly int RowSize = 8 // Timestamp
                                         + 4 // SamplingMode
                                         + 4 // Bandwidth
                                         + 1 // HasSpeed
                                         + 4 // StartSpeedValue
                                         + 4 // EndSpeedValue
                                         + 4 // XSpectrumDataFlags
                                         + 4 // YSpectrumDataFlags
                                         + 8 // StartDeltaTime
                                         + 8 // EndDeltaTime
                                         + 4 // StartSamplingFrequency
                                         + 4 // EndSamplingFrequency
                                         + 4 // StartDcValue
                                         + 4 // EndDcValue
                                         + 4 // StartCmvValue
                                         + 4 // EndCmvValue
                                         + 4 // PointCountPerRotation
                                         + 4 // SourceWaveformSize
                                         + 8; // PositionInVariableSizeDataStream

    /// <summary>
    /// Logger
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxFullSpectrumDataFile));

    /// <summary>
    /// Tries to parse a row
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">row without timestamp</param>
    /// <param name="hasSpeed">HasSpeed written in this row</param>
    /// <param name="startSpeedValue">start speed value</param>
    /// <param name="endSpeedValue">end speed value</param>
    /// <param name="xSpectrumDataFlags">X spectrum data flags</param>
    /// <param name="ySpectrumDataFlags">Y spectrum data flags</param>
    /// <param name="startDeltaTime">start delta time</param>
    /// <param name="endDeltaTime">end delta time</param>
    /// <param name="startSamplingFrequency">start sampling frequency</param>
    /// <param name="endSamplingFrequency">end sampling frequency</param>
    /// <param name="startDcValue">start DC value</param>
    /// <param name="endDcValue">end DC value</param>
    /// <param name="startCmvValue">start CMV value</param>
    /// <param name="endCmvValue">end CMV value</param>
    /// <param name="pointCountPerRotation">point count per rotation</param>
    /// <param name="sourceWaveformSize">source waveform size</param>
    /// <param name="positionInVariableSizeDataStream">position in variable size data stream</param>
    /// <returns>true if successful</returns>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float startSpeedValue,
        out float endSpeedValue, out XmxDataFlags xSpectrumDataFlags, out XmxDataFlags ySpectrumDataFlags,
        out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency,
        out float endSamplingFrequency, out float startDcValue, out float endDcValue, out float startCmvValue,
        out float endCmvValue, out int pointCountPerRotation, out int sourceWaveformSize,
        out long positionInVariableSizeDataStream)
    {
        // Offsets here count from the byte just after the 8-byte timestamp. Sampling mode and
        // bandwidth are skipped and never decoded, so reading starts at index 8.
        var offset = 4 // SamplingMode
                     + 4; // Bandwidth
        // Every output gets a default first. On an early return, the fields not yet reached stay
        // NaN, zero, None or a zero span rather than being unassigned.
        sourceWaveformSize = 0;
        startSpeedValue = float.NaN;
        endSpeedValue = float.NaN;
        xSpectrumDataFlags = XmxDataFlags.None;
        ySpectrumDataFlags = XmxDataFlags.None;
        startDeltaTime = TimeSpan.FromSeconds(0.0);
        endDeltaTime = TimeSpan.FromSeconds(0.0);
        startSamplingFrequency = float.NaN;
        endSamplingFrequency = float.NaN;
        startDcValue = float.NaN;
        endDcValue = float.NaN;
        startCmvValue = float.NaN;
        endCmvValue = float.NaN;
        pointCountPerRotation = 0;
        positionInVariableSizeDataStream = 0;

        // Each step reads one field at the running offset and returns false with a log entry as
        // soon as the array is too short. hasSpeed sits at index 8, start speed at 9, end speed at
        // 13, the flags at 17 and 21, and the delta times at 25 and 33.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasSpeed))
        {
            _logger.Error(
                $"Row bytes array is too small to read has speed at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        // The boolean takes a single byte, so the next float starts at index 9, not on a 4-byte
        // boundary.
        offset += 1;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startSpeedValue))
        {
            _logger.Error(
                $"Row bytes array is too small to read start speed value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endSpeedValue))
        {
            _logger.Error(
                $"Row bytes array is too small to read end speed value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        // Flags are stored as a 4-byte unsigned integer and converted to the XmxDataFlags enum.
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, offset, out xSpectrumDataFlags))
        {
            _logger.Error(
                $"Row bytes array is too small to read x spectrum data flags at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, offset, out ySpectrumDataFlags))
        {
            _logger.Error(
                $"Row bytes array is too small to read y spectrum data flags at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        // Each delta time takes 8 bytes, matching the long values the row writer stores.
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, offset, out startDeltaTime))
        {
            _logger.Error(
                $"Row bytes array is too small to read start delta time at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 8;

        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, offset, out endDeltaTime))
        {
            _logger.Error(
                $"Row bytes array is too small to read end delta time at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 8;

        // From here on, the float fields sit at 41, 45, 49, 53, 57 and 61, the point count at 65
        // and the source waveform size at 69.
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startSamplingFrequency))
        {
            _logger.Error(
                $"Row bytes array is too small to read start sampling frequency value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endSamplingFrequency))
        {
            _logger.Error(
                $"Row bytes array is too small to read end sampling frequency value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startDcValue))
        {
            _logger.Error(
                $"Row bytes array is too small to read start dc value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endDcValue))
        {
            _logger.Error(
                $"Row bytes array is too small to read end dc value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startCmvValue))
        {
            _logger.Error(
                $"Row bytes array is too small to read start cmv value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endCmvValue))
        {
            _logger.Error(
                $"Row bytes array is too small to read end cmv value at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, offset, out pointCountPerRotation))
        {
            _logger.Error(
                $"Row bytes array is too small to read point count per rotation at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, offset, out sourceWaveformSize))
        {
            _logger.Error(
                $"Row bytes array is too small to read source waveform size at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        offset += 4;

        // The last field is an 8-byte position read at index 73. The shortest accepted array is
        // therefore 81 bytes, which is RowSize minus the timestamp.
        if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, offset, out positionInVariableSizeDataStream))
        {
            _logger.Error(
                $"Row bytes array is too small to read position in variable size data stream at index {offset} ({rowBytesWithoutTimestamp.Length} bytes row size)");
            return false;
        }

        // Reaching this line means every field was read; none of the values is range-checked.
        return true;
    }

    /// <summary>
    /// Tries to parse a row in the variable size data file
    /// </summary>
    /// <param name="binaryReader">binary reader</param>
    /// <param name="positionInVariableSizeDataStream">position in variable size data stream</param>
    /// <param name="dataFormat">data format</param>
    /// <param name="rangeMin">range min</param>
    /// <param name="rangeMax">range max</param>
    /// <param name="xSpectrumPolarValue">x spectrum polar value</param>
    /// <param name="ySpectrumPolarValue">x spectrum polar value</param>
    /// <returns>true if successful</returns>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out LantariaPolarValue[] xSpectrumPolarValue,
        out LantariaPolarValue[] ySpectrumPolarValue)
    {
        // The position is an absolute offset taken from the fixed-size row, so the stream is moved
        // there first. The X block is then read before the Y block, the same order in which
        // Serialize writes them.
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        // Y is preset because the && short-circuits. When the X read fails, the Y call never runs,
        // and the out parameter would otherwise be unassigned.
        ySpectrumPolarValue = null;
        switch (dataFormat)
        {
            case HdDataFormat.Float:
                // In float format each array is stored together with its length. On false, the
                // caller treats the row as failed whatever the X array holds.
                return HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out xSpectrumPolarValue) &&
                       HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out ySpectrumPolarValue);
            case HdDataFormat.ScaledUInt16:
                // Scaled 16-bit values are mapped back to polar values using the rangeMin and
                // rangeMax taken from the file header. The values only come out right if this is
                // the same range that was used when writing.
                return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax,
                           out xSpectrumPolarValue) &&
                       HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax,
                           out ySpectrumPolarValue);
            default:
                // An unknown format throws an exception rather than returning false, so it
                // surfaces as an error instead of as a skipped row.
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
        }
    }

    /// <summary>
    /// Tries to parse the speed of a raw data byte array
    /// Will return ParseBlockValueResult.NoValue if RowBytesWithoutTimestamp was too small to read the value
    /// </summary>
    /// <param name="rowBytesWithoutTimestamp">row of bytes in the data file, without the timestamp</param>
    /// <param name="speed">speed</param>
    /// <returns>true if successful</returns>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        // Uses the same offsets as TryParseRow, but reads only hasSpeed at index 8 and the two
        // speeds at 9 and 13.
        var offset = 4 // SamplingMode
                     + 4; // Bandwidth

        // A row too short to hold the flag yields NoValue rather than an error, and nothing is
        // logged.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }

        offset += 1;

        // Rows written without speed report NoValue with a NaN speed.
        if (!hasSpeed)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }

        var successfullyParsed = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out var startSpeedValue);
        offset += 4;

        var endSpeedValue = float.NaN;
        // The end speed is read only when the start speed was read.
        if (successfullyParsed)
        {
            successfullyParsed &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endSpeedValue);
        }

        if (successfullyParsed)
        {
            // The block speed is the mean of start and end speed: for example, 1000 and 1010 give
            // 1005. If either stored value is NaN, the result is NaN but the call still returns
            // Success.
            speed = (startSpeedValue + endSpeedValue) / 2.0f;
            return ParseBlockValueResult.Success;
        }

        speed = float.NaN;
        return ParseBlockValueResult.NoValue;
    }
}
