#nullable enable

using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

public static class XmcSpectrumDataFile
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("RawConditionData");
    
    public static readonly Version FileVersion = new Version(2, 0);
    public static readonly int RowSize = 86; 

    public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out int sourceWaveformSize , out bool hasSpeed,
        out float startSpeedValue, out float endSpeedValue,
        out XmcDataFlags dataFlags,
        out TimeSpan startDeltaTime, out TimeSpan endDeltaTime,
        out float startSamplingFrequency, out float endSamplingFrequency,
        out float startDcValue, out float endDcValue,
        out float startCmvValue, out float endCmvValue,
        out int pointCountPerRotation,
        out bool hasPhase,
        out long positionInVariableSizeDataStream)
    {
        var index = 8;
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
        
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get dataFlags at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        index += 4;
        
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
        
        if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, index, out positionInVariableSizeDataStream))
        {
            _logger.Error($"{nameof(TryParseRow)} :: Failed to get variableSizeDataStreamPosition at index {index}: Row with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }
        
        return true;
    }
    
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
            endSpeedValueAvailable &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out endSpeedValue);
        }

        if (success && endSpeedValueAvailable)
        {
            speed = (startSpeedValue + endSpeedValue) / 2.0f;

            return ParseBlockValueResult.Success;
        }
        
        speed = float.NaN;

        return ParseBlockValueResult.ParseError;
    }
}
