/*
 * Defines the on-disk layout of a spectrum row and decodes it. A row is a timestamp followed by 33
 * bytes: sampling mode (int), bandwidth and rate (floats), a speed flag (one byte), start and end
 * speed (floats), data flags (uint) and the offset of the amplitude data in the variable-size
 * stream (long). RowSize is the value Serialize reports for a whole row, timestamp included.
 * TryParseRow reads every field, TryParseRowSpeed reads only the speed part, and the
 * TryParseVariableSizeDataRow overloads seek to the stored offset and read the amplitude array in
 * the file's data format.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFormat;

internal static class SpectrumDataFormat
{
    /// <summary>
    /// Version recorded in the file definition for this row layout.
    /// </summary>
    public static readonly Version FileVersion = new(1, 0);

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataFormat));

    public static readonly int RowSize = 41;

    /// <summary>
    /// Fields are read in the order Serialize writes them, at offsets 0, 4, 8, 12, 13, 17, 21 and
    /// 25. On failure it logs and returns false. Outputs not yet parsed keep the defaults set
    /// below, so a bad speed flag, for example, still leaves samplingSettings filled.
    /// </summary>
    public static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        out StandardSamplingSettings? samplingSettings,
        out bool hasSpeed,
        out float startSpeedValue,
        out float endSpeedValue,
        out DemodulationDataFlags dataFlags,
        out long positionInVariableSizeDataStream)
    {
        int index = 0;
        hasSpeed = false;
        samplingSettings = null;
        startSpeedValue = float.NaN;
        endSpeedValue = float.NaN;
        dataFlags = DemodulationDataFlags.None;
        positionInVariableSizeDataStream = 0;

        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out int samplingMode))
        {
            _logger.Error($"ParseHelper.Int was not able to parse from data, backed up index {index} against " +
                $"rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += sizeof(int);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out float samplingBandwidth))
        {
            _logger.Error($"ParseHelper.Float was not able to parse from data, backed up index {index} against " +
                $"rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out float samplingRate))
        {
            _logger.Error($"ParseHelper.Float was not able to parse from data, backed up index {index} against " +
                $"rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += sizeof(float);

        // The file stores bandwidth before rate, while the constructor is given rate before
        // bandwidth.
        samplingSettings = new StandardSamplingSettings((SamplingMode)samplingMode, samplingRate, samplingBandwidth);

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed))
        {
            _logger.Error($"ParseHelper.Boolean was not able to parse from data, backed up index {index} against " +
                $"rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        // The speed flag occupies a single byte, as BinaryWriter.Write(bool) writes it.
        ++index;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startSpeedValue))
        {
            _logger.Error($"ParseHelper.Float was not able to parse from data, backed up index {index} against " +
                $"rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += sizeof(float);

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSpeedValue))
        {
            _logger.Error($"ParseHelper.Float was not able to parse from data, backed up index {index} against " +
                $"rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += sizeof(float);

        if (!HdHelper.TryParseEnumFromUInt(
                rowBytesWithoutTimestamp,
                index,
                out dataFlags))
        {
            _logger.Error($"ParseHelper.Float was not able to parse DemodulationDataFlags, backed up index {index} " +
                $"against rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += sizeof(uint);

        // This is the last field; it starts at offset 25 and ends at byte 33 after the timestamp.
        if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, index, out positionInVariableSizeDataStream))
        {
            _logger.Error($"ParseHelper.Float was not able to parse long, backed up index {index} " +
                $"against rowBytesWithoutTimestamp lenght {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Decodes the amplitude array as LantariaPolarValue items rather than plain floats; otherwise
    /// it works like the float overload below.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(
        BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out LantariaPolarValue[] values)
    {
        // Moves the stream to the offset stored in the row, so rows can be read in any order. The
        // caller's reader position is changed as a result.
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        switch (dataFormat)
        {
            case HdDataFormat.Float:
                return HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out values);
            case HdDataFormat.ScaledUInt16:
                return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(
                        binaryReader,
                        rangeMin,
                        rangeMax,
                        out values);
            default:
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
        }
    }

    /// <summary>
    /// Reads the length-prefixed amplitude array at the given offset. Float stores raw floats, and
    /// ScaledUInt16 stores 16-bit values mapped back using rangeMin and rangeMax. Any other format
    /// throws.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(
        BinaryReader binaryReader,
        long positionInVariableSizeDataStream,
        HdDataFormat dataFormat,
        float rangeMin,
        float rangeMax,
        out float[] values)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

        switch (dataFormat)
        {
            case HdDataFormat.Float:
                return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out values);
            case HdDataFormat.ScaledUInt16:
                return HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(
                        binaryReader,
                        rangeMin,
                        rangeMax,
                        out values);
            default:
                throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
        }
    }

    /// <summary>
    /// Returns ParseError on unreadable bytes, NoValue when the row has no speed, and otherwise the
    /// mean of start and end speed.
    /// </summary>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        // Skips mode, bandwidth and rate: 4 + 4 + 4 = 12, the offset of the speed flag.
        int index = sizeof(int) + sizeof(float) + sizeof(float);

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out bool hasSpeed))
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

        bool successfullyParsed = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out float startValue);
        index += sizeof(float);

        float endValue = float.NaN;
        // End speed is read only if start speed parsed; either failure gives NaN and ParseError.
        if (successfullyParsed)
            successfullyParsed &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endValue);

        if (successfullyParsed)
        {
            // For example, a start of 1200 and an end of 1300 give 1250.
            speed = (startValue + endValue) / 2;
            return ParseBlockValueResult.Success;
        }

        speed = float.NaN;
        return ParseBlockValueResult.ParseError;
    }
}
