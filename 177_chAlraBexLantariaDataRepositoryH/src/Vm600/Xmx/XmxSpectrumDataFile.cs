/*
 * Decodes the fixed-size rows and the variable-size value blocks of spectrum data files, in the
 * layout that XmxSpectrumDataFileRowWriter.Serialize writes. A reader first calls TryParseRow on
 * the bytes of a row after its timestamp. That call yields the row's scalar fields and the offset
 * of its values in a separate variable-size stream. The reader then passes that offset to one of
 * the TryParseVariableSizeDataRow overloads, which seek there and decode the values.
 * TryParseRowSpeed reads only the speed fields of the same layout, so its offsets must change
 * together with TryParseRow's.
 */
#nullable enable

using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

public static class XmxSpectrumDataFile
{
    #region Members

    private static readonly Logger _logger = LoggerProvider.GetLogger("RawConditionData");
    
    /// <summary>
    /// Version stamp of this row format, handed to the file definition.
    /// </summary>
    public static readonly Version FileVersion = new Version(1, 0);
    /// <summary>
    /// Serialize returns this value as the size of every row it writes, and the reader uses it as
    /// its row length. The fields Serialize writes after the timestamp take 78 of these bytes.
    /// </summary>
    public static readonly int RowSize = 86; 

    #endregion Members

    #region Methods

    /// <summary>
    /// Reads the fields at fixed offsets in the writer's order. It stops at the first field that
    /// does not parse, logs that field's name and offset, and returns false so the caller skips the
    /// row. The speed values are returned even when hasSpeed is false. samplingMode and bandwidth
    /// are not returned at all.
    /// </summary>
    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out int sourceWaveformSize , out bool hasSpeed,
        out float startSpeedValue, out float endSpeedValue,
        out XmxDataFlags dataFlags,
        out TimeSpan startDeltaTime, out TimeSpan endDeltaTime,
        out float startSamplingFrequency, out float endSamplingFrequency,
        out float startDcValue, out float endDcValue,
        out float startCmvValue, out float endCmvValue,
        out int pointCountPerRotation,
        out bool hasPhase,
        out long positionInVariableSizeDataStream)
    {
        // Starts at 8 to skip samplingMode (int) and bandwidth (float), which Serialize writes
        // first after the timestamp. The offsets are: hasSpeed 8, speeds 9 and 13, flags 17, delta
        // times 21 and 29, the six floats from 37 to 57, pointCountPerRotation 61,
        // sourceWaveformSize 65, hasPhase 69 and the stream position 70 to 77.
        var index = 8;
        // Every out value gets a neutral default before parsing, because any early return must
        // leave all of them assigned. A rejected row therefore reports NaN floats, zero counts and
        // default spans.
        sourceWaveformSize = 0;
        hasPhase = false;
        startSpeedValue = float.NaN;
        endSpeedValue = float.NaN;
        dataFlags = 0;
        startDeltaTime = default;
        endDeltaTime = default;
        startSamplingFrequency = float.NaN;
        endSamplingFrequency = float.NaN;
        startDcValue = float.NaN;
        endDcValue = float.NaN;
        startCmvValue = float.NaN;
        endCmvValue = float.NaN;
        pointCountPerRotation = 0;
        positionInVariableSizeDataStream = 0;
        
        // hasSpeed is assigned by this call itself, so it needs no default above.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get hasSpeed at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 1;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startSpeedValue))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get startSpeedValue at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 4;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSpeedValue))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get endSpeedValue at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 4;
        
        // The flags are stored as the uint the writer takes. This includes the bit Serialize sets
        // when values fell outside the scale range.
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get dataFlags at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;
        
        // The delta times are stored as 8-byte longs, which the writer receives as long values,
        // and come back here as TimeSpan.
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index, out startDeltaTime))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get startDeltaTime at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 8;
        
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index, out endDeltaTime))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get endDeltaTime at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 8;

        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startSamplingFrequency))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get startSamplingFrequency at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += 4;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSamplingFrequency))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get endSamplingFrequency at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        index += 4;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startDcValue))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get startDcValue at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endDcValue))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get endDcValue at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out startCmvValue))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get startCmvValue at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 4;
        
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endCmvValue))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get endCmvValue at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 4;
        
        // The reader combines this count with the start sampling frequency to build the item's
        // sampling settings.
        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out pointCountPerRotation))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get pointCountPerRotation at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 4;
        
        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out sourceWaveformSize))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get sourceWaveformSize at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 4;

        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasPhase))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get hasPhase at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false; // Skip row if record is corrupt
        }
        index += 1;
        
        // This is the last field: the offset of the row's values in the variable-size stream,
        // which TryParseVariableSizeDataRow later seeks to.
        if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, index, out positionInVariableSizeDataStream))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get variableSizeDataStreamPosition at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Moves the base stream of the given reader to the offset before decoding, so the stream's
    /// earlier position is not kept. Float data is read as stored, and ScaledUInt16 data is mapped
    /// back using rangeMin and rangeMax. Any other format throws instead of returning false. This
    /// overload yields polar values and is used for rows whose hasPhase flag is set.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, out LantariaPolarValue[] values)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        
        return dataFormat switch
        {
            HdDataFormat.Float => HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out values),
            HdDataFormat.ScaledUInt16 => HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax, out values),
            _ => throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null),
        };
    }
    /// <summary>
    /// Does the same seek and format dispatch as the overload above, but yields plain floats, for
    /// rows written without phase.
    /// </summary>
    public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
    {
        binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
        
        return dataFormat switch
        {
            HdDataFormat.Float => HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out values),
            HdDataFormat.ScaledUInt16 => HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out values),
            _ => throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null),
        };
    }

    /// <summary>
    /// Reads only the speed part of a row, at the same offsets as TryParseRow. It returns NoValue
    /// when hasSpeed is false, ParseError when a speed field cannot be read, and Success with the
    /// mean of start and end speed otherwise.
    /// </summary>
    public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, 
        out float speed)
    {
        var index = 8;
        
        if(!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out var hasSpeed))
        {
            speed = float.NaN;

            return ParseBlockValueResult.ParseError;
        }
        index += 1;
        
        if (!hasSpeed)
        {
            speed = float.NaN;

            return ParseBlockValueResult.NoValue;
        }
        
        var success = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out var startSpeedValue);
        index += 4;
        
        var endSpeedValueAvailable = true;
        float endSpeedValue = float.NaN;
        
        if (success)
        {
            // The end speed is only attempted once the start speed has parsed, so a failed start
            // leaves it NaN.
            endSpeedValueAvailable &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSpeedValue);
        }

        if (success && endSpeedValueAvailable)
        {
            // Worked example: a start speed of 1200 and an end speed of 1300 give 1250.
            speed = (startSpeedValue + endSpeedValue) / 2.0f;

            return ParseBlockValueResult.Success;
        }
        
        speed = float.NaN;

        return ParseBlockValueResult.ParseError;
    }
    #endregion Methods
}
