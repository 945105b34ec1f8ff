/*
 * Parses hydro rotor rows, which are fixed-size records read at fixed byte offsets in the order
 * HydroRotorDataFileRowWriter.Serialize writes them. Each row ends with a position into a separate
 * variable-size stream. The reader first calls TryParseRow, then passes that position to
 * TryParseVariableSizeDataRow to load the gap, pole and severity arrays unless only headers are
 * wanted. TryParseMinMaxValues reads just two floats from their fixed offsets without parsing the
 * rest of the row.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;

    using System;
    using System.IO;

    /// <summary>Parsing of Hydro rotor data row</summary>
    public static class HydroRotorDataFile
    {
        /// <summary>
        /// Only TryParseRow logs through this logger; the other two parsers fail silently.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroRotorDataFile));

        /// <summary>The file version.</summary>
        public static readonly Version FileVersion = new Version(4, 0);

        /// <summary>The size of a single row.</summary>
        public static readonly int RowSize = 138;

        /// <summary>Try to parse the variable length data row from data file.</summary>
        /// <param name="binaryReader">The variable length binary reader.</param>
        /// <param name="positionInVariableSizeDataStream">The position in variable size data stream.</param>
        /// <param name="minGapValues">Array of min gap values.</param>
        /// <param name="poleValues">Array of poles.</param>
        /// <param name="minGapValuesIndexes">Array of min gap values indexes.</param>
        /// <param name="poleValuesIndexes">Array of pol values indexes.</param>
        /// <param name="severities">Array of severities.</param>
        /// <returns>
        ///     <c>true</c> if the row has a correct format and the fields are not <c>null</c> or empty, otherwise
        ///     <c>false</c>
        /// </returns>
        public static bool TryParseVariableSizeDataRow(
            BinaryReader binaryReader,
            long positionInVariableSizeDataStream,
            out float[] minGapValues,
            out int[] poleValues,
            out int[] minGapValuesIndexes,
            out float[] poleValuesIndexes,
            out SeverityLevel[] severities)
        {
            // The stream is repositioned first, so the reads below never depend on where an
            // earlier call left it.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            // These are preset to null because the && chain below stops at the first failure and
            // leaves later out values unassigned. On failure, arrays read before the failing one
            // keep their values, and the rest stay null.
            poleValues = null;
            minGapValuesIndexes = null;
            poleValuesIndexes = null;
            severities = null;

            // The read order must match the write order in HydroRotorDataFileRowWriter: float
            // array, int array, int array, float array, severities. The severities are written
            // there as a byte array.
            return
                HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out minGapValues) &&
                HdHelper.TryDeserializeIntArray(binaryReader, out poleValues) &&
                HdHelper.TryDeserializeIntArray(binaryReader, out minGapValuesIndexes) &&
                HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out poleValuesIndexes) &&
                HdHelper.TryDeserializeSeverityArray(binaryReader, out severities);
        }

        /// <summary>
        /// Fields after the timestamp sit at these offsets: 0 sampling mode, 4 bandwidth, 8 speed
        /// flag, 9 speed, 13 flags, 17 direction, 18 to 81 rotor values, 82 to 129 min/max, times
        /// and stream position. These 130 bytes plus an 8-byte timestamp give RowSize 138.
        /// </summary>
        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out HydroSamplingSettings samplingSettings,
            out bool hasSpeed,
            out float speed,
            out DataFlags dataFlags,
            out RotationDirection rotationDirection,
            out int pointsCountInRawWaveform,
            out int synchronizationIndex,
            out float minimumGapValue,
            out float minimumGapAngle,
            out int minimumGapPoleNumber,
            out float maximumGapValue,
            out float maximumGapAngle,
            out int maximumGapPoleNumber,
            out float averageGapValue,
            out float rotorRoundnessValue,
            out LantariaPolarValue rotorEccentricity,
            out LantariaPolarValue rotorEllipticity,
            out TimeSpan synchronizationIndexOffset,
            out float minValue,
            out DateTime timeOfMinValue,
            out float maxValue,
            out DateTime timeOfMaxValue,
            out TimeSpan startDeltaTime,
            out TimeSpan endDeltaTime,
            out long variableSizeDataStreamPosition)
        {
            // Every out value is preset so that an early false return still leaves all of them
            // defined. Floats start as NaN, which separates unread values from a real zero.
            var index = 0;
            samplingSettings = null;
            hasSpeed = false;
            speed = minimumGapValue = minimumGapAngle = maximumGapValue = maximumGapAngle = averageGapValue = rotorRoundnessValue = minValue = maxValue = float.NaN;
            dataFlags = DataFlags.None;
            rotationDirection = default;
            pointsCountInRawWaveform = synchronizationIndex = minimumGapPoleNumber = maximumGapPoleNumber = 0;
            rotorEccentricity = rotorEllipticity = default;
            synchronizationIndexOffset = startDeltaTime = endDeltaTime = default;
            timeOfMinValue = timeOfMaxValue = default;
            variableSizeDataStreamPosition = 0L;

            // The sampling mode is an int at offset 0 and the bandwidth a float at offset 4.
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out var samplingMode) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + sizeof(int), out var bandwidth))
            {
                _logger.Error($"Error reading sampling settings from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // The raw int is cast to SamplingMode without a range check.
            samplingSettings = new HydroSamplingSettings((SamplingMode)samplingMode, bandwidth);
            // Index becomes 8.
            index += sizeof(int) + sizeof(float);

            // A C# bool takes one byte, so the flag is read at 8 and the speed float at 9.
            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, index, out hasSpeed) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + sizeof(bool), out speed))
            {
                _logger.Error($"Error reading speed from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // Index becomes 13.
            index += sizeof(bool) + sizeof(float);

            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, index, out dataFlags))
            {
                _logger.Error($"Error reading data flags from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // Index becomes 17.
            index += sizeof(uint);

            if (!HdHelper.TryParseEnumFromByte(rowBytesWithoutTimestamp, index, out rotationDirection))
            {
                _logger.Error($"Error reading rotation direction from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // Index becomes 18, the start of the 64-byte rotor block.
            index += sizeof(byte);

            // Fixed offsets from 18: int and float fields take 4 bytes each up to +40. Each polar
            // value takes 8 bytes (amplitude then phase, as the writer stores them) at +40 and
            // +48, and the TimeSpan takes 8 bytes at +56.
            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, index, out pointsCountInRawWaveform) ||
                !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 4, out synchronizationIndex) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 8, out minimumGapValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 12, out minimumGapAngle) ||
                !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 16, out minimumGapPoleNumber) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 20, out maximumGapValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 24, out maximumGapAngle) ||
                !HdHelper.TryParseInt(rowBytesWithoutTimestamp, index + 28, out maximumGapPoleNumber) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 32, out averageGapValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 36, out rotorRoundnessValue) ||
                !HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, index + 40, out rotorEccentricity) ||
                !HdHelper.TryParsePolarValue(rowBytesWithoutTimestamp, index + 48, out rotorEllipticity) ||
                !HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index + 56, out synchronizationIndexOffset))
            {
                // The logged index is the block start, 18, not the offset of the field that
                // failed.
                _logger.Error($"Error reading rotor values from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // 18 + 64 gives 82, where minValue starts.
            index += 64;

            // minValue is at 82 and its time at 86; maxValue is at 94 and its time at 98. The
            // start and end TimeSpans are at 106 and 114, and the long position at 122 ends the
            // row at 130.
            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index, out minValue) ||
                !HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, index + 4, out timeOfMinValue) ||
                !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, index + 12, out maxValue) ||
                !HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, index + 16, out timeOfMaxValue) ||
                !HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index + 24, out startDeltaTime) ||
                !HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, index + 32, out endDeltaTime) ||
                !HdHelper.TryParseLong(rowBytesWithoutTimestamp, index + 40, out variableSizeDataStreamPosition))
            {
                _logger.Error($"Error reading min and max values from row at index {index}. Data length: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // A true result means only that the bytes were long enough to read. The values
            // themselves are not range-checked.
            return true;
        }

        /// <summary>Tries to parse the min/elteto row from data file.</summary>
        /// <param name="rowBytesWithoutTimestamp">The row bytes without timestamp.</param>
        /// <param name="minValue">The min value.</param>
        /// <param name="maxValue">The max value</param>
        /// <returns>
        ///     <c>true</c> if the row has a correct format, otherwise <c>false</c>
        /// </returns>
        public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
        {
            // 82 is the offset of minValue in TryParseRow: 18 header bytes plus the 64-byte rotor
            // block.
            int offset = 82;
            var isMinValue = HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out minValue);
            // 82 + 12 gives 94, skipping the float and the 8-byte time of the min value to reach
            // maxValue.
            offset += 12;
            // The non-short-circuit & makes the max parse run even when the min parse failed.
            if (isMinValue & HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out maxValue))
            {
                return true;
            }

            // Unlike TryParseRow, which leaves NaN, a failure here reports both values as zero.
            minValue = 0;
            maxValue = 0;
            return false;
        }
    }
}
