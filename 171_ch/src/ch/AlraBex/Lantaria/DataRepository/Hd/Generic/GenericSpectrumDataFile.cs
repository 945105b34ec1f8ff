/*
 * Defines the binary layout of one spectrum row and decodes it. Each row takes a fixed 38 bytes: a
 * timestamp, sampling mode, bandwidth, a speed flag with start and end speeds, data flags, a phase
 * flag, and an offset into a separate variable size stream that holds the value array. Readers
 * pass TryParseRow the row bytes after the timestamp, then pass the returned offset to a
 * TryParseVariableSizeDataRow overload. TryParseRowSpeed reads only the speed fields. The fields
 * come in the same order that GenericSpectrumDataFileRowWriter.Serialize writes them.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    public static class GenericSpectrumDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GenericSpectrumDataFile));

        /// <summary>
        /// GenericSpectrumDataFileDefinition reports this as the current file version.
        /// </summary>
        public static readonly Version FileVersion = new Version(2, 0);
        /// <summary>
        /// The parts add up to 38 bytes. Keep this in step with the offsets in TryParseRow and
        /// TryParseRowSpeed and with the writes in Serialize, because readers step through files by
        /// this size and Serialize returns it as the number of bytes written.
        /// </summary>
        public static readonly int RowSize = (
            8 // timestamp
            + 4 // sampling mode
            + 4 // bandwidth
            + 1 // has speed
            + 4 // start speed
            + 4 // end speed
            + 4 // generic data flags
            + 1 // has phase
            + 8 // position in variable size data stream
        );

        /// <summary>
        /// Expects the 30 bytes after the timestamp and reads them at these offsets: 0 (mode), 4
        /// (bandwidth), 8 (has speed), 9 and 13 (speeds), 17 (flags), 21 (has phase) and 22 (stream
        /// offset). It stops at the first field that cannot be read, logs that field's offset and
        /// returns false.
        /// </summary>
        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out StandardSamplingSettings samplingSettings,
            out bool hasSpeed,
            out float startSpeedValue,
            out float endSpeedValue,
            out GenericDataFlags dataFlags,
            out bool hasPhase,
            out long positionInVariableSizeDataStream)
        {
            var position = 0;

            // Every output gets a default before parsing, so each early return still leaves them
            // all assigned; the speeds default to NaN rather than zero.
            samplingSettings = null;
            hasSpeed = false;
            hasPhase = false;
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;
            dataFlags = 0;
            positionInVariableSizeDataStream = 0;

            // Sampling mode
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, position, out var samplingModeValue))
            {
                // Each error log gives the field's offset and the block length, which shows which
                // field ran past the data.
                _logger.Error($"Error when retrieving SamplingMode at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            position += sizeof(int);

            // Bandwidth
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out var bandwidth))
            {
                _logger.Error($"Error when retrieving Bandwidth at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            position += sizeof(float);

            // The settings are built as soon as the bandwidth is known, so a later failure returns
            // false with samplingSettings already set. The second argument is bandwidth times
            // 2.56, so a bandwidth of 1000 gives 2560.
            samplingSettings = new StandardSamplingSettings((SamplingMode)samplingModeValue, (bandwidth * 2.56f), bandwidth);

            // Has speed
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, position, out hasSpeed))
            {
                _logger.Error($"Error when retrieving hasSpeed at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            // A boolean takes one byte here, which is why the speed floats start at the unaligned
            // offset 9.
            position += sizeof(bool);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out startSpeedValue))
            {
                _logger.Error($"Error when retrieving start speed at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            position += sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, position, out endSpeedValue))
            {
                _logger.Error($"Error when retrieving end speed at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            position += sizeof(float);

            // Scalar flags
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, position, out dataFlags))
            {
                _logger.Error($"Error when retrieving scalar flags at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            // The flags take four bytes as a uint, which moves the position to 21 for the phase
            // flag.
            position += sizeof(uint);

            // HasPhase
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, position, out hasPhase))
            {
                _logger.Error($"Error when retrieving hasPhase at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }
            position += sizeof(bool);

            // Variable Size Data Stream Position
            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, position, out positionInVariableSizeDataStream))
            {
                _logger.Error($"Error when retrieving variable size data stream position at position {position} in a data block of {rowBytesWithoutTimestamp.Length}");
                return false;
            }

            // The stream offset is returned as read, without checking it against the variable size
            // stream.
            return true;
        }

        /// <summary>
        /// Seeks to the offset taken from the fixed row and decodes one array in the header's data
        /// format. ScaledUInt16 data is mapped back through rangeMin and rangeMax, while Float
        /// ignores both. This overload yields polar values for rows with a phase.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(
            BinaryReader binaryReader,
            long positionInVariableSizeDataStream,
            HdDataFormat dataFormat,
            float rangeMin,
            float rangeMax,
            out LantariaPolarValue[] values)
        {
            // Setting Position moves the shared reader, so each call reads at an absolute offset
            // and does not depend on where the previous read stopped.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    return HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out values);
                case HdDataFormat.ScaledUInt16:
                    return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader, rangeMin, rangeMax, out values);
                default:
                    // An unknown format throws instead of returning false, so it surfaces as an
                    // exception in the caller.
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }

        /// <summary>
        /// Uses the same seek and format switch as the overload above, but yields plain floats for
        /// rows without a phase.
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
                    return HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out values);
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }

        /// <summary>
        /// Reads only the speed fields of a row. It returns NoValue when the speed flag is false,
        /// ParseError when a field cannot be read, and otherwise Success with the mean of the start
        /// and end speeds.
        /// </summary>
        public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimetamp, out float speed)
        {
            // Skips the 4-byte sampling mode and the 4-byte bandwidth to reach the speed flag at
            // offset 8, the same offset TryParseRow uses.
            var position = 0
                + 4 // sampling mode
                + 4 // bandwidth
                ;

            // Has speed
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimetamp, position, out var hasSpeed))
            {
                speed = float.NaN;
                return ParseBlockValueResult.ParseError;
            }

            // Without speed the two speed floats are not read at all.
            if (!hasSpeed)
            {
                speed = float.NaN;
                return ParseBlockValueResult.NoValue;
            }

            position += sizeof(bool);

            var canParse = HdHelper.TryParseFloat(rowBytesWithoutTimetamp, position, out var startSpeedValue);

            position += sizeof(float);

            var endSpeedValue = float.NaN;
            if (canParse)
            {
                // The end speed is read only when the start speed parsed, so either failure leads
                // to ParseError.
                canParse &= HdHelper.TryParseFloat(rowBytesWithoutTimetamp, position, out endSpeedValue);
            }

            if (canParse)
            {
                // For example, a start of 1200 and an end of 1260 give 1230.
                speed = (startSpeedValue + endSpeedValue) / 2;
                return ParseBlockValueResult.Success;
            }

            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }
    }
}
