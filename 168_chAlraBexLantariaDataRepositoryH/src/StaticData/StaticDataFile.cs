/*
 * Parses the fields that follow the timestamp in a static-data row: a speed-present flag, the
 * speed, the demodulation flags and a severity level. It logs an error and stops at the first
 * field that cannot be read. A lighter entry point reads only the speed, so callers can check it
 * without decoding the whole row.
 */
using System;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.StaticData
{
    public static class StaticDataFile
    {
        #region Static Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("HD File");

        #endregion

        #region Static Constants

        public static readonly int RowSize = 18;

        #endregion

        #region Static Methods

        /// <summary>
        /// Speed, flags and severity are preset, so a failed parse leaves NaN, zero or Unknown in
        /// any field not yet reached. On failure arrayPosition holds the offset of the failing
        /// field; on success it is 10, the number of bytes consumed after the timestamp.
        /// </summary>
        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp, out bool hasSpeed, out float speed, out DemodulationDataFlags flags, out SeverityLevel severityLevel, out int arrayPosition)
        {
            arrayPosition = 0;
            speed = float.NaN;
            flags = 0;
            severityLevel = SeverityLevel.Unknown;

            //hasSpeedValue     bool        0
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, arrayPosition, out hasSpeed))
            {
                _logger.Error($"Unable to parse HasSpeedValue from row at position {arrayPosition}. Row size is {rowBytesWithoutTimestamp.Length}.");
                return false;
            }
            arrayPosition += sizeof(bool);

            //speedValue        single      1
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, arrayPosition, out speed))
            {
                _logger.Error($"Unable to parse SpeedValue from row at position {arrayPosition}. Row size is {rowBytesWithoutTimestamp.Length}.");
                return false;
            }
            arrayPosition += sizeof(float);

            //flags            UInt32      5
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, arrayPosition, out flags))
            {
                _logger.Error($"Unable to parse Flags from row at position {arrayPosition}. Row size is {rowBytesWithoutTimestamp.Length}.");
                return false;
            }
            arrayPosition += sizeof(uint);

            //severityLevel     byte        9
            if (!HdHelper.TryParseSeverityLevel(rowBytesWithoutTimestamp, arrayPosition, out severityLevel))
            {
                _logger.Error($"Unable to parse SeverityLevel from row at position {arrayPosition}. Row size is {rowBytesWithoutTimestamp.Length}.");
                return false;
            }
            arrayPosition += sizeof(byte);

            return true;
        }

        /// <summary>
        /// Reads the flag at offset 0 and the speed at offset 1 directly. A false flag returns
        /// NoValue with NaN speed without reading the speed bytes, so the three results distinguish
        /// unreadable rows from rows that simply have no speed.
        /// </summary>
        public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed))
            {
                speed = float.NaN;
                return ParseBlockValueResult.ParseError;
            }

            if (!hasSpeed)
            {
                speed = float.NaN;
                return ParseBlockValueResult.NoValue;
            }

            //speedValue        single      1
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 1, out speed))
            {
                return ParseBlockValueResult.ParseError;
            }

            return ParseBlockValueResult.Success;
        }

        #endregion
    }
}
