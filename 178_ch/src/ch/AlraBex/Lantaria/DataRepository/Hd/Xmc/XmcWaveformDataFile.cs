using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcWaveformDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformDataFile));

        # region Header definition

        public static readonly Version FileVersion = new Version(5, 0);

        # endregion

        public static readonly int RowSize = 113;

        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed,
            out float startSpeedValue,
            out float endSpeedValue,
            out XmcDataFlags dataFlags,
            out TimeSpan startDeltaTime,
            out TimeSpan endDeltaTime,
            out float startSamplingFrequency,
            out float endSamplingFrequency,
            out float startDcValue,
            out float endDcValue,
            out float startCmvValue,
            out float endCmvValue,
            out int pointCountPerRotation,
            out float minValue,
            out DateTime timeOfMinValue,
            out float maxValue,
            out DateTime timeOfMaxValue,
            out float meanValue,
            out float stdDeviation,
            out long positionInVariableSizeDataStream)
        {
            int offset = 8;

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
            pointCountPerRotation = 0;
            minValue = float.NaN;
            timeOfMinValue = default;
            maxValue = float.NaN;
            timeOfMaxValue = default;
            meanValue = float.NaN;
            stdDeviation = float.NaN;
            positionInVariableSizeDataStream = 0;

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasSpeed))
            {
                _logger.Error($"Unable to read HasSpeed value at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }

            offset += 1;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startSpeedValue))
            {
                _logger.Error($"Unable to read StartSpeedValue at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endSpeedValue))
            {
                _logger.Error($"Unable to read EndSpeedValue at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, offset, out dataFlags))
            {
                _logger.Error($"Unable to read data flags at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, offset, out startDeltaTime))
            {
                _logger.Error($"Unable to read start time delta at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 8;

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, offset, out endDeltaTime))
            {
                _logger.Error($"Unable to read end time delta at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 8;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startSamplingFrequency))
            {
                _logger.Error($"Unable to read start sampling frequency at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endSamplingFrequency))
            {
                _logger.Error($"Unable to read start sampling frequency at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startDcValue))
            {
                _logger.Error($"Unable to read start DC value at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endDcValue))
            {
                _logger.Error($"Unable to read end DC value at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out startCmvValue))
            {
                _logger.Error($"Unable to read start CMV value at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out endCmvValue))
            {
                _logger.Error($"Unable to read end CMV value at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, offset, out pointCountPerRotation))
            {
                _logger.Error($"Unable to read PointCountPerRotation at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out minValue))
            {
                _logger.Error($"Unable to read min at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, offset, out timeOfMinValue))
            {
                _logger.Error($"Unable to read timeOfMin at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 8;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out maxValue))
            {
                _logger.Error($"Unable to read max at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, offset, out timeOfMaxValue))
            {
                _logger.Error($"Unable to read timeOfMax at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 8;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out meanValue))
            {
                _logger.Error($"Unable to read mean at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out stdDeviation))
            {
                _logger.Error($"Unable to read std deviation at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, offset, out positionInVariableSizeDataStream))
            {
                _logger.Error($"Unable to read position in variable size data at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }

            return true;
        }

        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, int length, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
        {
            try
            {
                binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

                switch (dataFormat)
                {
                    case HdDataFormat.Float:
                        return HdHelper.TryDeserializeFloatArray(binaryReader, length, out values);
                    case HdDataFormat.ScaledUInt16:
                        return HdHelper.TryDeserializeScaledUInt16ToFloatArray(binaryReader, rangeMin, rangeMax, length, out values);
                    default:
                        throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, $"Unable to read  waveform with length {length} from data stream at position {positionInVariableSizeDataStream}.");
                values = default;
                return false;
            }
        }

        public static bool TryParseMinMaxValues(
            byte[] rowBytesWithoutTimestamp,
            out float minValue,
            out float maxValue)
        {
            int offset = 65;

            if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out minValue))
            {
                offset += 12;

                if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out maxValue) && minValue <= maxValue)
                {
                    return true;
                }
            }

            minValue = 0;
            maxValue = 0;
            return false;
        }
    }
}
