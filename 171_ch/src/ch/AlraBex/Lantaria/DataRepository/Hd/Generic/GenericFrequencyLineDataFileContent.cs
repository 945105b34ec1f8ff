/*
 * Holds the row layout of frequency line files: the static part, then a float amplitude and a
 * float frequency. TryParseRow decodes a full row. The two shortcut readers pull out a single
 * float at a fixed offset.
 */
using System;
using System.Reflection;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Describes the content of a row of generic frequency line data files.
    /// </summary>
    internal static class GenericFrequencyLineDataFileContent
    {
        /// <summary>
        /// GenericDynamicDataFileRowParser.RowSize counts the timestamp, but the parsers here get
        /// rows with the timestamp already removed, so offsets are shifted back by 8.
        /// </summary>
        private const int TimestampSize = 8;

        /// <summary>
        /// Used only to report parse failures in TryParseRow.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// The version of the file content.
        /// </summary>
        public static readonly Version FileVersion = new Version(2, 0);

        /// <summary>
        /// The size of a row: the static part followed by the amplitude and the frequency.
        /// </summary>
        public static readonly int RowSize = GenericDynamicDataFileRowParser.RowSize + sizeof(float) + sizeof(float);

        /// <summary>
        /// Returns false if the static part or the amplitude and frequency pair cannot be read.
        /// Each failure is logged here, so callers need not log it again.
        /// </summary>
        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out GenericDataFlags flags,
            out LantariaFrequencyLineValue frequencyLineValue, out SeverityLevel severityLevel)
        {
            // An out parameter must be set on every return path, including the early return when
            // the static part fails.
            frequencyLineValue = default;
            // On success, offset points to the first byte after the static part, which is where
            // the frequency line value starts.
            if (!GenericDynamicDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out hasSpeed, out speed, out flags, out severityLevel, out var offset))
            {
                _logger.Error("Failed to parse the static part of the row.");
                return false;
            }

            if (!HdHelper.TryParseFrequencyLineValue(rowBytesWithoutTimestamp, offset, out frequencyLineValue))
            {
                _logger.Error($"Failed to parse the frequency line value at offset {offset} of a row of {rowBytesWithoutTimestamp.Length} bytes.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The amplitude sits right after the static part, at RowSize - 8 in the stripped row. This
        /// fixed offset must match the offset that the static-part parser returns.
        /// </summary>
        public static bool TryParseRowAmplitude(byte[] rowBytesWithoutTimestamp, out float amplitude) =>
            HdHelper.TryParseFloat(rowBytesWithoutTimestamp, GenericDynamicDataFileRowParser.RowSize - TimestampSize, out amplitude);

        /// <summary>
        /// The frequency follows the amplitude, so its offset is the amplitude offset plus 4 bytes.
        /// </summary>
        public static bool TryParseRowFrequency(byte[] rowBytesWithoutTimetamp, out float frequency) =>
            HdHelper.TryParseFloat(rowBytesWithoutTimetamp, GenericDynamicDataFileRowParser.RowSize - TimestampSize + sizeof(float), out frequency);
    }
}
