/*
 * Decodes the fixed-size part of a spectrum data row and the variable-size waveform that the row
 * points to. TryParseRow walks a byte array that excludes the timestamp, using a running offset.
 * It reads the fields in the order DmsSpectrumDataFileRowWriter.Serialize writes them, and it
 * stops at the first field that fails, logging that field's offset and the row length. The last
 * field it reads is a stream position, which TryParseVariableSizeDataRow then seeks to in a
 * separate stream to read the waveform. TryParseRowSpeed reads only the speed fields, so a speed
 * can be had without decoding the whole row.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Dms;

internal static class DmsSpectrumDataFileRowParser
{
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out int sourceWaveformSize, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out DmsDataFlags dataFlags, out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency, out float startDcValue, out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation, out long positionInVariableSizeDataStream)
    {
        // Bytes 0 to 7 hold the sampling mode int and the bandwidth float, which the writer puts
        // first; they are skipped here, not parsed.
        var index = 8;

        // Default out values
        sourceWaveformSize = default;
        // The floats start as NaN so that when parsing stops early, every field after the failing
        // one reads as NaN or its default, while the fields before it keep their parsed values.
        // hasSpeed is not set here because TryParseBoolean assigns it before any return.
        startSpeedValue = float.NaN;
        endSpeedValue = float.NaN;
        dataFlags = default;
        startDeltaTime = default;
        endDeltaTime = default;
        startSamplingFrequency = float.NaN;
        endSamplingFrequency = float.NaN;
        startDcValue = float.NaN;
        endDcValue = float.NaN;
        startCmvValue = float.NaN;
        endCmvValue = float.NaN;
        pointCountPerRotation = default;
        positionInVariableSizeDataStream = default;

        // hasSpeed takes one byte, so the start speed begins at offset 9.
        if (!rowBytesWithoutTimestamp.TryParseBoolean(index, out hasSpeed))
        {
            _logger.Error($"Failed to parse hasSpeed at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        ++index;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out startSpeedValue))
        {
            _logger.Error($"Failed to parse startSpeedValue at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out endSpeedValue))
        {
            _logger.Error($"Failed to parse endSpeedValue at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        // dataFlags is read as a four-byte unsigned value and converted to the enum; the writer
        // stores it as a UInt32 that may carry the 0x10000000 bit it adds for ScaledUInt16
        // waveforms.
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags))
        {
            _logger.Error($"Failed to parse dataFlags at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        // Each TimeSpan field advances eight bytes, the width of the Int64 the writer stores, so
        // the two deltas span offsets 21 to 36.
        if (!rowBytesWithoutTimestamp.TryParseTimeSpan(index, out startDeltaTime))
        {
            _logger.Error($"Failed to parse startDeltaTime at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 8;

        if (!rowBytesWithoutTimestamp.TryParseTimeSpan(index, out endDeltaTime))
        {
            _logger.Error($"Failed to parse endDeltaTime at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 8;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out startSamplingFrequency))
        {
            _logger.Error($"Failed to parse startSamplingFrequency at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out endSamplingFrequency))
        {
            _logger.Error($"Failed to parse endSamplingFrequency at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out startDcValue))
        {
            _logger.Error($"Failed to parse startDcValue at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out endDcValue))
        {
            _logger.Error($"Failed to parse endDcValue at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out startCmvValue))
        {
            _logger.Error($"Failed to parse startCmvValue at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseFloat(index, out endCmvValue))
        {
            _logger.Error($"Failed to parse endCmvValue at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        // pointCountPerRotation comes before sourceWaveformSize, the same order the writer uses;
        // since both are plain four-byte ints, swapping the order would exchange their values
        // without any parse error.
        if (!rowBytesWithoutTimestamp.TryParseInt(index, out pointCountPerRotation))
        {
            _logger.Error($"Failed to parse pointCountPerRotation at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        if (!rowBytesWithoutTimestamp.TryParseInt(index, out sourceWaveformSize))
        {
            _logger.Error($"Failed to parse sourceWaveformSize at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;

        // This last field sits at offset 69 and ends the body at byte 77; with the 85-byte row
        // size used elsewhere, that leaves eight bytes for the timestamp, which is removed before
        // this call.
        if (!rowBytesWithoutTimestamp.TryParseLong(index, out positionInVariableSizeDataStream))
        {
            _logger.Error($"Failed to parse positionInVariableSizeDataStream at row index {index}, row size {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Seeks the reader's base stream to the stored position and decodes one waveform there
    /// according to the header's data format. ScaledUInt16 values are mapped back using rangeMin
    /// and rangeMax, which the Float case does not use. Any format other than these two throws
    /// instead of returning false.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, out LantariaPolarValue[] values)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        switch (dataFormat)
        {
            case HdDataFormat.Float:
                return binaryReader.TryDeserializePolarValueArrayAndLength(out values);
            case HdDataFormat.ScaledUInt16:
                return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax, out values);
            default:
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
        }
    }

    /// <summary>
    /// Returns NoValue when the row says it has no speed, and ParseError when a needed field cannot
    /// be read. Otherwise it returns Success with the mean of the start and end speeds: for
    /// example, a start of 1480 and an end of 1520 give 1500. Only the first 17 bytes of the row
    /// are read.
    /// </summary>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        var index = 8;

        if (!rowBytesWithoutTimestamp.TryParseBoolean(index, out var hasSpeed))
        {
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }
        ++index;

        if (!hasSpeed)
        {
            speed = float.NaN;
            return ParseBlockValueResult.NoValue;
        }

        // The end speed is read only if the start speed parsed, so endSpeedValue stays NaN on the
        // failure path.
        var hasCompleteSpeed = rowBytesWithoutTimestamp.TryParseFloat(index, out var startSpeedValue);
        index += 4;
        var endSpeedValue = float.NaN;
        if (hasCompleteSpeed)
            hasCompleteSpeed &= rowBytesWithoutTimestamp.TryParseFloat(index, out endSpeedValue);
        if (hasCompleteSpeed)
        {
            speed = (startSpeedValue + endSpeedValue) / 2;
            return ParseBlockValueResult.Success;
        }

        speed = float.NaN;
        return ParseBlockValueResult.ParseError;
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.Dms DmsSpectrumDataFileReader");

    /// <summary>
    /// The file definition publishes this as its version, and the writer's fixed 85-byte row
    /// belongs to this layout.
    /// </summary>
    public static readonly Version FileVersion = new Version(3, 0);
}
