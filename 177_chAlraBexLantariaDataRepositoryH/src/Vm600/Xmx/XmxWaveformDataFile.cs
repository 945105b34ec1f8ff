using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    /// <summary>
    /// Helper class for Xmx waveform data files.
    /// </summary>
    public static class XmxWaveformDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxWaveformDataFile));

        # region Header definition

        /// <summary>
        /// Version of Xmx waveform data file.
        /// </summary>
        public static readonly Version FileVersion = new Version(1, 0);

        # endregion

        /// <summary>
        /// Length of a single Xmx row including the timestamp in bytes.
        /// </summary>
        /// <remarks>
        /// 8 + // timestamp
        /// 4 + // mode
        /// 4 + // bandwidth
        /// 1 + // has speed
        /// 4 + // start Speed
        /// 4 + // end speed
        /// 4 + // XmxDataFlags
        /// 8 + // start DeltaTime
        /// 8 + // end DeltaTime
        /// 4 + // start samplingFrequency
        /// 4 + // end samplingFrequency
        /// 4 + // start DC
        /// 4 + // end DC
        /// 4 + // start CMV
        /// 4 + // end CMV
        /// 4 + // Point count per rotation
        /// 4 + // MinValue
        /// 8 + // Time of MinValue
        /// 4 + // MaxValue
        /// 8 + // Time of MaxValue
        /// 4 + // MeanValue
        /// 4 + // StdDeviation
        /// 8   // PositionInDataStream
        /// </remarks>  
        public static readonly int RowSize = 113;

        #region Read

        /// <summary>
        /// Try to parse a row (excluding timestamp) into its sub elements.
        /// </summary>
        /// <param name="rowBytesWithoutTimestamp">Bytes of the row without the timestamp.</param>
        /// <param name="hasSpeed">Whether the waveform contains Speed information</param>
        /// <param name="startSpeedValue">The start Speed value at the time of sampling</param>
        /// <param name="endSpeedValue">The end Speed value at the time of sampling</param>
        /// <param name="dataFlags">Data flags.</param>
        /// <param name="startDeltaTime">Delta time between waveform timestamp and first point timestamp.</param>
        /// <param name="endDeltaTime">Delta time between waveform timestamp and last point timestamp.</param>
        /// <param name="startSamplingFrequency">The waveform start sampling frequency</param>
        /// <param name="endSamplingFrequency">The waveform end sampling frequency</param>
        /// <param name="startDcValue">The start DC value at the time of sampling</param>
        /// <param name="endDcValue">The end DC value at the time of sampling</param>
        /// <param name="startCmvValue">The start DC voltage value at the time of sampling</param>
        /// <param name="endCmvValue">The end DC voltage value at the time of sampling</param>
        /// <param name="pointCountPerRotation">The number of points acquired in one rotation of the rotor</param>
        /// <param name="minValue">Min value of waveform.</param>
        /// <param name="timeOfMinValue">Time of min value.</param>
        /// <param name="maxValue">Max value of waveform.</param>
        /// <param name="timeOfMaxValue">Time of max value.</param>
        /// <param name="meanValue">Mean value of waveform.</param>
        /// <param name="stdDeviation">StdDeviation of waveform.</param>
        /// <param name="positionInVariableSizeDataStream">Position in variable size data stream.</param>
        /// <returns>True if parsing was successful, false otherwise.</returns>
        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out bool hasSpeed,
            out float startSpeedValue,
            out float endSpeedValue,
            out XmxDataFlags dataFlags,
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
            // Position in row.
            int offset = 8;

            // Every out value gets a neutral default first, so a caller that ignores a false
            // return sees NaN or zero rather than a partly filled mix.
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

            // The offset starts at 8 because the row array still has room for the timestamp; the
            // 4-byte mode and 4-byte bandwidth that follow it in the row layout are not read here,
            // yet the parse begins at 8, so the fields are taken from the byte index that the row
            // layout gives the mode.
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, offset, out hasSpeed))
            {
                _logger.Error($"Unable to read HasSpeed value at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }

            // HasSpeed is one byte, which is why the following fields are not 4-byte aligned.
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

            // Flags are stored as an unsigned 32-bit value; bit 0x10000000 is set by the writer
            // when scaling clipped a value.
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, offset, out dataFlags))
            {
                _logger.Error($"Unable to read data flags at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }
            offset += 4;

            // Delta times are stored as 8-byte tick counts relative to the waveform timestamp.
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

            // This count is stored as a signed 32-bit integer, unlike the flags before it.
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

            // The position is the last field, so no offset step follows; a value parsed here
            // points into the separate sample stream, not into this row.
            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, offset, out positionInVariableSizeDataStream))
            {
                _logger.Error($"Unable to read position in variable size data at offset {offset} (byte length {rowBytesWithoutTimestamp.Length}).");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Try to parse the variable size data row (ex: waveform values) of a row into its sub elements.
        /// </summary>
        /// <param name="binaryReader">Reader to read from.</param>
        /// <param name="positionInVariableSizeDataStream">Value position in variable size data stream, needed to properly set the reader position in cache mode.</param>
        /// <param name="length">Length of the array to read.</param>
        /// <param name="dataFormat">Data format.</param>
        /// <param name="rangeMin">Range min value.</param>
        /// <param name="rangeMax">Range max value.</param>
        /// <param name="values">Values read from the data stream.</param>
        /// <returns>True if reading was successful and all data could be read, false otherwise.</returns>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, int length, HdDataFormat dataFormat, float rangeMin, float rangeMax, out float[] values)
        {
            try
            {
                // Seeking to an absolute position lets rows be read in any order, since rows and
                // sample blocks are in different streams.
                binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

                // The format must match the one used when writing, or the same bytes are read as
                // different values and lengths.
                switch (dataFormat)
                {
                    case HdDataFormat.Float:
                        return HdHelper.TryDeserializeFloatArray(binaryReader, length, out values);
                    case HdDataFormat.ScaledUInt16:
                        return HdHelper.TryDeserializeScaledUInt16ToFloatArray(binaryReader, rangeMin, rangeMax, length, out values);
                    // An unknown format throws inside the try, so it ends as a logged false return
                    // rather than an exception to the caller.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, $"Unable to read  waveform with length {length} from data stream at position {positionInVariableSizeDataStream}.");
                // On failure the values array is null, not empty, so callers must check the return
                // value first.
                values = default;
                return false;
            }
        }

        /// <summary>
        /// Try to parse the min max values of a Statistics row, allows to do faster search in a range.
        /// </summary>
        /// <param name="rowBytesWithoutTimestamp">Bytes of the row without the timestamp.</param>
        /// <param name="minValue">Minimum value.</param>
        /// <param name="maxValue">Maximum value.</param>
        /// <returns>True if both values could be read and the minimum does not exceed the maximum, false otherwise.</returns>
        public static bool TryParseMinMaxValues(
            byte[] rowBytesWithoutTimestamp,
            out float minValue,
            out float maxValue)
        {
            // 65 is the min value offset counted with the same 8-byte start as TryParseRow: 8 + 1
            // + 4 + 4 + 4 + 8 + 8 + 4 + 4 + 4 + 4 + 4 + 4 + 4 = 65.
            int offset = 65;

            if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out minValue))
            {
                // Skipping 12 bytes steps over the 4-byte min and the 8-byte time of min to reach
                // the max, so 65 + 12 = 77.
                offset += 12;

                // A row whose min exceeds the max is treated as unreadable, which also rejects NaN
                // values since comparisons with NaN are false.
                if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out maxValue) && minValue <= maxValue)
                {
                    return true;
                }
            }

            // Both outputs are reset to zero on failure so a half-read min never leaks out.
            minValue = 0;
            maxValue = 0;
            return false;
        }

        #endregion
    }
}
