using System;

using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    public static class OpcDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcDataFile));

        public static readonly Version FileVersion = new Version("2.0");

        public static readonly int RowSize = sizeof(long)        // Timestamp
                                           + sizeof(float)       // Amplitude
                                           + sizeof(byte)        // Severity
                                           + sizeof(byte)        // OPC Quality
                                           + sizeof(bool)        // Original timestamp is valid or not
                                           + sizeof(long);       // Original timestamp

        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out float amplitude, out SeverityLevel severityLevel, out OpcQuality opcQuality, out bool hasOriginalTimestamp, out DateTime originalTimestamp)
        {
            int startPosition = 0;

            originalTimestamp = default;
            hasOriginalTimestamp = false;
            severityLevel = SeverityLevel.Unknown;
            opcQuality = default;

            // Amplitude

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startPosition, out amplitude))
            {
                _logger.Error($"Exception while parsing OpcDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // Severity

            startPosition += sizeof(float);

            if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, startPosition, out severityLevel))
            {
                _logger.Error($"Exception while parsing OpcDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // OPC Quality

            startPosition += sizeof(byte);

            if (rowBytesWithoutTimestamp.Length <= startPosition || !OpcQualityParser.TryParseOpcQuality(rowBytesWithoutTimestamp, startPosition, out opcQuality))
            {
                _logger.Error($"Exception while parsing OpcDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // Original Timestamp Valid

            startPosition += sizeof(byte);

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, startPosition, out hasOriginalTimestamp))
            {
                _logger.Error($"Exception while parsing OpcDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // Original Timestamp

            startPosition += sizeof(bool);

            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, startPosition, out originalTimestamp))
            {
                _logger.Error($"Exception while parsing OpcDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimeStamp, out float value)
        {
            return HdHelper.TryParseFloat(rowBytesWithoutTimeStamp, 0, out value);
        }
    }
}
