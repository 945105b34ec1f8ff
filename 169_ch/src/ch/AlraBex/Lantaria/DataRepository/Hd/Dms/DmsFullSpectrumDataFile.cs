/*
 * Decodes the fixed-size rows of a full spectrum file holding X and Y spectra, and the per-row
 * block of spectrum values kept in a separate variable-size stream. TryParseRow reads a row at
 * fixed offsets. Its last field is the stream position that TryParseVariableSizeDataRow then seeks
 * to, so a caller reads the fixed part first and the spectra second. TryParseRowSpeed reads only
 * the speed fields and returns one averaged speed. The offsets follow the order in which
 * DmsFullSpectrumDataFileRowWriter.Serialize writes the row, so a field change must be made on
 * both sides.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    public static class DmsFullSpectrumDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFullSpectrumDataFile));
        /// <summary>
        /// Passed into the file definition as the format version; it stays paired with RowSize and
        /// with the field layout parsed below.
        /// </summary>
        public static readonly Version FileVersion = new(1, 0);
        /// <summary>
        /// Bytes per row including the timestamp. The writer puts 81 bytes after the timestamp
        /// (int, float, bool, four-byte speeds and flags, two 8-byte delta times, six floats, two
        /// ints and one long), which leaves 8 of the 89 for the timestamp. Serialize returns this
        /// constant instead of a measured count, so it must change together with any field.
        /// </summary>
        public static readonly int RowSize = 89;

        /// <summary>
        /// Reads the 16 row fields at fixed offsets in write order and returns false, with an error
        /// log, at the first field that fails. The last field occupies bytes 73 to 80, so all 16
        /// fields need an array of at least 81 bytes.
        /// </summary>
        public static bool TryParseRow(byte[] rowBytesWithoutTimestamp,
                                       out bool hasSpeed,
                                       out float startSpeedValue,
                                       out float endSpeedValue,
                                       out DmsDataFlags xSpectrumDataFlags,
                                       out DmsDataFlags ySpectrumDataFlags,
                                       out TimeSpan startDeltaTime,
                                       out TimeSpan endDeltaTime,
                                       out float startSamplingFrequency,
                                       out float endSamplingFrequency,
                                       out float startDcValue,
                                       out float endDcValue,
                                       out float startCmvValue,
                                       out float endCmvValue,
                                       out int pointCountPerRotation,
                                       out int sourceWaveformSize,
                                       out long positionInVariableSizeDataStream)
        {
            // Offset 8 skips the int samplingMode and the float bandwidth that Serialize writes
            // first after the timestamp; this parser does not read them.
            var startIndex = 8;

            // Defaults are set before any parsing so that, after an early false, the fields
            // following the failing one hold NaN, zero or default instead of being unassigned.
            // hasSpeed needs no default because the first parse call assigns it.
            sourceWaveformSize = 0;
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;
            xSpectrumDataFlags = 0u;
            ySpectrumDataFlags = 0u;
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

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, startIndex, out hasSpeed))
            {
                _logger.Error($"Failed to Parse hasSpeed, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            // The boolean takes one byte, so the start speed sits at offset 9 and the end speed at
            // 13.
            startIndex++;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startSpeedValue))
            {
                _logger.Error($"Failed to Parse startSpeedValue, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endSpeedValue))
            {
                _logger.Error($"Failed to Parse endSpeedValue, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, startIndex, out xSpectrumDataFlags))
            {
                _logger.Error($"Failed to Parse xSpectrumDataFlags, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, startIndex, out ySpectrumDataFlags))
            {
                _logger.Error($"Failed to Parse ySpectrumDataFlags, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            // Both flag words are read as four-byte uints at 17 and 21, so the start delta time
            // begins at 25; each TimeSpan field takes 8 bytes.
            startIndex += 4;

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, startIndex, out startDeltaTime))
            {
                _logger.Error($"Failed to Parse startDeltaTime, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 8;

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, startIndex, out endDeltaTime))
            {
                _logger.Error($"Failed to Parse endDeltaTime, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            // endDeltaTime occupied bytes 33 to 40, so the six floats start at 41: sampling
            // frequency, DC value and CMV value, each as a start/end pair.
            startIndex += 8;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startSamplingFrequency))
            {
                _logger.Error("Failed to Parse startSamplingFrequency, " +
                              $"index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endSamplingFrequency))
            {
                _logger.Error("Failed to Parse endSamplingFrequency, " +
                              $"index:{startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startDcValue))
            {
                _logger.Error($"Failed to Parse startDcValue, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endDcValue))
            {
                _logger.Error($"Failed to Parse endDcValue, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startCmvValue))
            {
                _logger.Error($"Failed to Parse startCmvValue, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endCmvValue))
            {
                _logger.Error($"Failed to Parse endCmvValue, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            // After the last float ends at 64, pointCountPerRotation is at 65 and
            // sourceWaveformSize at 69.
            startIndex += 4;

            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, startIndex, out pointCountPerRotation))
            {
                _logger.Error($"Failed to Parse pointCountPerRotation, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            startIndex += 4;

            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, startIndex, out sourceWaveformSize))
            {
                _logger.Error($"Failed to Parse sourceWaveformSize, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            // The stream position is an 8-byte long at 73, the last field of the row;
            // TryParseVariableSizeDataRow later seeks to it.
            startIndex += 4;

            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, startIndex, out positionInVariableSizeDataStream))
            {
                _logger.Error($"Failed to Parse positionInVariableSizeDataStream, index: {startIndex}, row size: {rowBytesWithoutTimestamp.Length.ToString()}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Seeks the given reader to the position taken from TryParseRow, then reads two
        /// length-prefixed arrays, X then Y, in the encoding named by the header's data format. It
        /// moves the reader's position as a side effect. An unknown format throws after the seek
        /// instead of returning false.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader,
                                                       long positionInVariableSizeDataStream,
                                                       HdDataFormat dataFormat,
                                                       float rangeMin,
                                                       float rangeMax,
                                                       out LantariaPolarValue[] xSpectrumPolarValue,
                                                       out LantariaPolarValue[] ySpectrumPolarValue)
        {
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            // Pre-set because && skips the Y read when the X read fails, and the out parameter
            // must still be assigned.
            ySpectrumPolarValue = null;

            switch (dataFormat)
            {
                case HdDataFormat.Float:
                    {
                        return HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out xSpectrumPolarValue) &&
                               HdHelper.TryDeserializePolarValueArrayAndLength(binaryReader, out ySpectrumPolarValue);
                    }

                // rangeMin and rangeMax are used only in this branch, passed unchanged to both the
                // X and the Y read; the Float branch ignores them.
                case HdDataFormat.ScaledUInt16:
                    {
                        //range index not significant for dms spectrum
                        return HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader,
                                                                                              rangeMin,
                                                                                              rangeMax,
                                                                                              out xSpectrumPolarValue) &&
                               HdHelper.TryDeserializeScaledUInt16ToPolarValueArrayAndLength(binaryReader,
                                                                                             rangeMin,
                                                                                             rangeMax,
                                                                                             out ySpectrumPolarValue);
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
            }
        }

        /// <summary>
        /// Reads only the speed fields of a row: the flag at offset 8, and the start and end speeds
        /// at 9 and 13. It reports their mean and, unlike TryParseRow, logs nothing on failure.
        /// </summary>
        public static ParseBlockValueResult TryParseRowSpeed(byte[] rowBytesWithoutTimestamp,
                                                             out float speed)
        {
            var startIndex = 8;

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, startIndex, out var hasSpeed))
            {
                speed = float.NaN;
                return ParseBlockValueResult.ParseError;
            }

            startIndex++;

            // A row stored without speed gives NoValue, which is kept apart from ParseError, and
            // the speed floats are not read at all.
            if (!hasSpeed)
            {
                speed = float.NaN;
                return ParseBlockValueResult.NoValue;
            }

            var hasStartSpeedValue = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out var startSpeedValue);
            startIndex += 4;

            // hasEndSpeedValue holds the end speed itself. The end read is tried only if the start
            // read succeeded, so hasStartSpeedValue ends true only when both reads did.
            var hasEndSpeedValue = float.NaN;
            if (hasStartSpeedValue)
            {
                hasStartSpeedValue &= HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out hasEndSpeedValue);
            }

            if (hasStartSpeedValue)
            {
                // Example: start 1200 and end 1260 give (1200 + 1260) / 2 = 1230.
                speed = (startSpeedValue + hasEndSpeedValue) / 2;
                return ParseBlockValueResult.Success;
            }

            // Reached when either speed float could not be read; speed is NaN.
            speed = float.NaN;
            return ParseBlockValueResult.ParseError;
        }
    }
}
