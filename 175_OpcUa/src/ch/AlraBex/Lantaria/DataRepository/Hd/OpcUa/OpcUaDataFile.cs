/*
 * Defines the binary layout of one OPC UA data row and decodes it. A row holds a timestamp, an
 * original-timestamp flag, the original timestamp, severity, the quality status code and the
 * amplitude, in the order OpcUaDataFileRowWriter writes them. TryParseRow walks the bytes after
 * the leading timestamp field by field. It advances an offset by each field's size and stops at
 * the first field that fails. TryParseRowAmplitude jumps straight to the last field.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;

using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa
{
    public static class OpcUaDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaDataFile));

        public static readonly Version FileVersion = new Version("2.0");
        /// <summary>
        /// Each term is the .NET size of its field: 8 + 1 + 8 + 1 + 4 + 4 = 26 bytes. The parse
        /// offsets below and the row writer must agree with this sum.
        /// </summary>
        public static readonly int RowSize = sizeof(long)        // Timestamp
                                           + sizeof(bool)        // Original timestamp is valid or not
                                           + sizeof(long)        // Original timestamp
                                           + sizeof(byte)        // Severity
                                           + sizeof(uint)        // OPC UA Quality
                                           + sizeof(float);      // Amplitude

        /// <summary>
        /// Offsets are relative to the row without its timestamp: the flag is at 0, the original
        /// timestamp at 1, severity at 9, quality at 10 and amplitude at 14.
        /// </summary>
        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out float amplitude, out SeverityLevel severityLevel, out OpcUaQuality opcQuality, out bool hasOriginalTimestamp, out DateTime originalTimestamp)
        {
            int startPosition = 0;

            // These outputs are preset, so fields after the one that fails keep defined values,
            // such as Unknown severity and NaN amplitude.
            originalTimestamp = default;
            severityLevel = SeverityLevel.Unknown;
            opcQuality = default;
            amplitude = float.NaN;

            // Original Timestamp Valid

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, startPosition, out hasOriginalTimestamp))
            {
                // Each failure logs the offset reached and the buffer length, which shows how far
                // the row got before it was cut short.
                _logger.Error($"Exception while parsing OpcUaDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // Original Timestamp

            startPosition += sizeof(bool);

            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, startPosition, out originalTimestamp))
            {
                _logger.Error($"Exception while parsing OpcUaDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // Severity

            startPosition += sizeof(long);

            if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, startPosition, out severityLevel))
            {
                _logger.Error($"Exception while parsing OpcUaDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // OPC UA Quality

            startPosition += sizeof(byte);

            if (!OpcUaHdHelper.TryParseOpcUaQuality(rowBytesWithoutTimestamp, startPosition, out opcQuality))
            {
                _logger.Error($"Exception while parsing OpcUaDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            // Amplitude

            startPosition += sizeof(uint);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startPosition, out amplitude))
            {
                _logger.Error($"Exception while parsing OpcUaDataFile start index '{startPosition}' rowByte count '{rowBytesWithoutTimestamp.Length}'");
                return false;
            }

            return true;
        }

        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimeStamp, out float value)
        {
            // 26 - 8 - 4 = 14. Once the timestamp is removed, the amplitude is the last four
            // bytes, which is the same offset TryParseRow reaches.
            int amplitudeIndex = RowSize
                               - sizeof(long)        // Timestamp
                               - sizeof(float);      // Amplitude

            return HdHelper.TryParseFloat(rowBytesWithoutTimeStamp, amplitudeIndex, out value);
        }
    }
}
