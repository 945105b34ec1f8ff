/*
 * Reads the fields of one row of a hydro waveform data file and that row's values. Each file has a
 * header, then fixed-size rows, then a variable-size block that holds the value arrays.
 * TryParseRow walks a row from offset zero, reading each field and moving the offset on by that
 * field's size. The last field of a row is the position of its values, and
 * TryParseVariableSizeDataRow seeks there to read them in the format named in the header.
 * TryParseMinMaxValues reads only the min and max fields, at offsets computed once from the same
 * layout, so both methods must change together if the row layout changes.
 */
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using HydroConfig = ch.AlraBex.Lantaria.Configuration.Hydro;
using DataTypes = ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    /// <summary>
    /// The hydro waveform data file structure:
    /// 
    ///  - File header information
    /// 
    ///  - Data block 1: Fixed size rows. Each row holds the position of its values in the variable size data block.
    /// 
    ///  - Data block 2: Variable size data block holding the values of the rows.
    /// </summary>
    public static class HydroWaveformDataFile
    {
        #region Static Fields

        /// <summary>
        /// Shared by all the static methods for parse and seek errors; a failed parse is logged
        /// with the offset it failed at and the row length.
        /// </summary>
        static readonly Logger m_logger = LoggerProvider.GetLogger(nameof(HydroWaveformDataFile));

        /// <summary>
        /// File format version handed to the file definition, which records it with the file.
        /// </summary>
        public static readonly System.Version FileVersion = new(2, 0);

        /// <summary>
        /// Full row size including the timestamp. The fields parsed below take 89 bytes, and the
        /// DateTime the writer puts first takes the remaining 8, so 89 + 8 = 97.
        /// </summary>
        public static readonly int RowSize = 97;

        #endregion

        #region Methods

        /// <summary>
        /// Parses the fixed fields of a row whose timestamp has already been taken off, at these
        /// byte offsets: mode 0, bandwidth 4, hasSpeed 8, start speed 9, end speed 13, flags 17,
        /// start delta 21, end delta 29, sync offset 37, points per rotation 45, min 49, time of
        /// min 53, max 61, time of max 65, mean 73, std deviation 77, position 81. It returns false
        /// at the first field that fails to parse, and logs an error before doing so.
        /// </summary>
        [SuppressMessage("ReSharper", "OutParameterValueIsAlwaysDiscarded.Global")]
        [SuppressMessage("ReSharper", "RedundantAssignment")]
        public static bool TryParseRow(
            byte[] rowBytesWithoutTimestamp,
            out HydroConfig.HydroSamplingSettings? samplingSettings,
            out bool hasSpeed,
            out float startSpeedValue,
            out float endSpeedValue,
            out global::ch.AlraBex.Lantaria.Data.Hydro.DataFlags dataFlags,
            out TimeSpan startDeltaTime,
            out TimeSpan endDeltaTime,
            out TimeSpan synchronizationIndexOffset,
            out int pointCountPerRotation,
            out float minValue,
            out DateTime timeOfMinValue,
            out float maxValue,
            out DateTime timeOfMaxValue,
            out float meanValue,
            out float stdDeviation,
            out long positionInVariableSizeDataStream)
        {
            // Running byte offset for the first two fields; later fields get their own index
            // variables, each derived from the one before.
            var typelessSamplingModeIndex = 0;
            // Every out value is given a default first so each return path compiles. On a false
            // return the float fields not yet parsed stay NaN, not zero.
            samplingSettings = null;
            hasSpeed = false;
            startSpeedValue = float.NaN;
            endSpeedValue = float.NaN;
            dataFlags = global::ch.AlraBex.Lantaria.Data.Hydro.DataFlags.None;
            startDeltaTime = default;
            endDeltaTime = default;
            synchronizationIndexOffset = default;
            pointCountPerRotation = 0;
            minValue = float.NaN;
            timeOfMinValue = default;
            maxValue = float.NaN;
            timeOfMaxValue = default;
            meanValue = float.NaN;
            stdDeviation = float.NaN;
            positionInVariableSizeDataStream = 0;

            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, typelessSamplingModeIndex, out var typelessSamplingMode))
            {
                m_logger.Error($"Could not parse typeless SamplingMode from file at position {typelessSamplingModeIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // The mode is stored as a plain int, so it takes 4 bytes.
            typelessSamplingModeIndex += sizeof(int);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, typelessSamplingModeIndex, out var bandwidth))
            {
                m_logger.Error($"Could not parse bandwidth from file at position {typelessSamplingModeIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            typelessSamplingModeIndex += sizeof(float);

            // Built as soon as the mode and bandwidth are read, so this value is already set even
            // if a later field fails and the method returns false.
            samplingSettings = new HydroConfig.HydroSamplingSettings((Lantaria.Common.Configuration.SamplingMode)typelessSamplingMode, bandwidth);

            var hasSpeedIndex = typelessSamplingModeIndex;

            if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, hasSpeedIndex, out hasSpeed))
            {
                m_logger.Error($"Could not parse hasSpeed from file at position {hasSpeedIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            // A bool takes one byte, so every field after this one starts at an odd offset.
            var startSpeedValueIndex = hasSpeedIndex + sizeof(bool);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startSpeedValueIndex, out startSpeedValue))
            {
                m_logger.Error($"Could not parse startSpeedValue from file at position {startSpeedValueIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var endSpeedValueIndex = startSpeedValueIndex + sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, endSpeedValueIndex, out endSpeedValue))
            {
                m_logger.Error($"Could not parse endSpeedValue from file at position {endSpeedValueIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var dataFlagsIndex = endSpeedValueIndex + sizeof(float);

            // The flags are stored as an unsigned 32-bit value and converted to the enum, so the
            // next offset steps on by sizeof(int).
            if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, dataFlagsIndex, out dataFlags))
            {
                m_logger.Error($"Could not parse dataFlags from file at position {dataFlagsIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var startDeltaTimeIndex = dataFlagsIndex + sizeof(int);

            // TimeSpan fields take 8 bytes each, so the offset steps on by sizeof(long).
            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, startDeltaTimeIndex, out startDeltaTime))
            {
                m_logger.Error($"Could not parse startDeltaTime from file at position {startDeltaTimeIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var endDeltaTimeIndex = startDeltaTimeIndex + sizeof(long);

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, endDeltaTimeIndex, out endDeltaTime))
            {
                m_logger.Error($"Could not parse endDeltaTime from file at position {endDeltaTimeIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var synchronizationIndexOffsetIndex = endDeltaTimeIndex + sizeof(long);

            if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, synchronizationIndexOffsetIndex, out synchronizationIndexOffset))
            {
                m_logger.Error($"Could not parse synchronizationIndexOffset from file at position {synchronizationIndexOffsetIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var pointCountPerRotationIndex = synchronizationIndexOffsetIndex + sizeof(long);

            if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, pointCountPerRotationIndex, out pointCountPerRotation))
            {
                m_logger.Error($"Could not parse pointCountPerRotation from file at position {pointCountPerRotationIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var minValueIndex = pointCountPerRotationIndex + sizeof(int);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, minValueIndex, out minValue))
            {
                m_logger.Error($"Could not parse minValue from file at position {minValueIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var timeOfMinIndex = minValueIndex + sizeof(float);

            // DateTime fields also take 8 bytes in the row.
            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, timeOfMinIndex, out timeOfMinValue))
            {
                m_logger.Error($"Could not parse timeOfMin from file at position {timeOfMinIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var maxValueIndex = timeOfMinIndex + sizeof(long);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, maxValueIndex, out maxValue))
            {
                m_logger.Error($"Could not parse maxValue from file at position {maxValueIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var timeOfMaxIndex = maxValueIndex + sizeof(float);

            if (!HdHelper.TryParseDateTime(rowBytesWithoutTimestamp, timeOfMaxIndex, out timeOfMaxValue))
            {
                m_logger.Error($"Could not parse timeOfMax from file at position {timeOfMaxIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var meanValueIndex = timeOfMaxIndex + sizeof(long);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, meanValueIndex, out meanValue))
            {
                m_logger.Error($"Could not parse meanValue from file at position {meanValueIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var stdDeviationIndex = meanValueIndex + sizeof(float);

            if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, stdDeviationIndex, out stdDeviation))
            {
                m_logger.Error($"Could not parse stdDeviation from file at position {stdDeviationIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            var positionInVariableSizeDataStreamIndex = stdDeviationIndex + sizeof(float);

            // Offset into the variable-size block where this row's value array starts;
            // TryParseVariableSizeDataRow uses it to seek.
            if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, positionInVariableSizeDataStreamIndex, out positionInVariableSizeDataStream))
            {
                m_logger.Error($"Could not parse positionDataInfoFile from file at position {positionInVariableSizeDataStreamIndex}. Row size: {rowBytesWithoutTimestamp.Length}.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Seeks the reader's stream to the given position and reads a length-prefixed array,
        /// either as raw floats or as scaled UInt16 values mapped back into the range from rangeMin
        /// to rangeMax.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(
            BinaryReader binaryReader,
            long positionInVariableSizeDataStream,
            Hd.HdDataFormat dataFormat,
            float rangeMin,
            float rangeMax,
            out float[]? values)
        {
            try
            {
                // Setting the position on a stream that cannot seek, or to a negative value,
                // throws; the catch below turns that into a false return.
                binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

                switch (dataFormat)
                {
                    case Hd.HdDataFormat.Float:
                        return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out values);

                    case Hd.HdDataFormat.ScaledUInt16:
                        return HdHelper.TryDeserializeScaledUInt16ToFloatArrayAndLength(binaryReader, rangeMin, rangeMax, out values);

                    default:
                        // An unknown format also lands in the catch below, so the caller gets
                        // false with a null array and the seek message is logged.
                        throw new ArgumentOutOfRangeException(nameof(dataFormat), dataFormat, null);
                }
            }
            catch (Exception e)
            {
                m_logger.Error(e, $"Could not seek variable size data stream to position \"{positionInVariableSizeDataStream}\"");
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Reads only the min and max values of a row, without parsing the whole row.
        /// </summary>
        public static bool TryParseMinMaxValues(byte[] rowBytesWithoutTimestamp, out float minValue, out float maxValue)
        {
            // Sum of the sizes of the fields before min: 4+4+1+4+4+4+8+8+8+4 = 49, the same offset
            // TryParseRow reaches.
            const int minValueIndex = sizeof(int) +
                                       sizeof(float) +
                                       sizeof(bool) +
                                       sizeof(float) +
                                       sizeof(float) +
                                       sizeof(int) +
                                       sizeof(long) +
                                       sizeof(long) +
                                       sizeof(long) +
                                       sizeof(int);

            // Min (4 bytes) and time of min (8 bytes) come before max, so 49 + 4 + 8 = 61.
            const int maxValueIndex = minValueIndex +
                                       sizeof(float) +
                                       sizeof(long);

            // The non-short-circuit & runs both parses even if the first one fails.
            if (HdHelper.TryParseFloat(rowBytesWithoutTimestamp, minValueIndex, out minValue) &
                HdHelper.TryParseFloat(rowBytesWithoutTimestamp, maxValueIndex, out maxValue))
            {
                return true;
            }

            // On any failure both outputs are reset to zero, so a value read successfully is not
            // returned with a failed one.
            minValue = 0.0f;
            maxValue = 0.0f;

            return false;
        }

        #endregion
    }
}
