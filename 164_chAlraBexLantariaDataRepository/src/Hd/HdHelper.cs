/*
 * Reads and writes the fields of a binary record format and parses values out of raw byte arrays.
 * The writers emit fixed-width primitives, strings, GUIDs, versions, timestamps and arrays, either
 * raw or packed into 16-bit scaled integers. Most writers return the byte count they produced, so
 * callers can keep header offsets current. The Try readers mirror the writers and must be called
 * in the same order the fields were written. They log through the shared static logger and return
 * false on short or malformed input rather than throwing. The same partial class also intersects
 * time range lists, finds data files under the data folder and computes waveform and rotor
 * statistics.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static partial class HdHelper
    {
        /// <summary>
        /// Logger shared by every method of the class; most failing Try methods report through it
        /// before returning false, so a false result usually has a matching error or debug entry.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Hd.HdHelper");

        #region Constants

        /// <summary>
        /// Fixed scale used for every phase value packed into 16 bits, independent of the amplitude
        /// range the caller passes. The phase writer and the scaled polar reader both use this
        /// pair, so changing it makes previously written phases decode to different values.
        /// </summary>
        private const float PHASE_MIN_SCALE_VALUE = -2.0f * (float)Math.PI;
        private const float PHASE_MAX_SCALE_VALUE = 2.0f * (float)Math.PI;

        // File header's size constants
        public const int GUID_SIZE_IN_BYTES = 16;
        /// <summary>
        /// A version occupies two Int32 values, major then minor, which is the 8 bytes written by
        /// SerializeVersion.
        /// </summary>
        public const int VERSION_SIZE_IN_BYTES = 8;

        // Record's size constants
        public const int TIMESTAMP_SIZE = 8;

        public const int SAMPLING_SETTINGS_SIZE = 8;
        public const int HAS_SPEED_SIZE = 1;
        public const int SPEED_SIZE = 4;

        /// <summary>
        /// Also used by TryDeserializeIntArray as the byte size of one Int32 element when checking
        /// that enough stream remains.
        /// </summary>
        public const int DATA_FLAG_SIZE = 4;
        /// <summary>
        /// Doubles as the byte size of one float element in the float array writers and readers, so
        /// it must stay 4.
        /// </summary>
        public const int SAMPLING_FREQUENCIES_SIZE = 4;

        // Spectrum data
        public const int DELTA_TIME_SIZE = 8;
        public const int DC_VALUES_SIZE = 4;
        public const int CMV_VALUES_SIZE = 4;
        public const int POINT_COUNT_PER_ROTATION_SIZE = 4;

        // Rotor data
        public const int TACHO_TIMESTAMP_SIZE = 8;
        public const int SYNCHRONIZATION_INDEX_SIZE = 4;
        public const int VARIABLE_SIZE_STREAM_POSITION_SIZE = 8;

        public const int AMPLITUDE_SIZE = 4;
        public const int PHASE_SIZE = 4;
        /// <summary>
        /// Used by the byte-array parsers as the 4-byte stride between consecutive float fields of
        /// polar, phasor, cartesian and frequency line values.
        /// </summary>
        public const int FREQUENCY_SIZE = 4;

        public const int MIN_VALUE_SIZE = 4;
        public const int MIN_TIME_SIZE = 8;
        public const int MAX_VALUE_SIZE = 4;
        public const int MAX_TIME_SIZE = 8;
        public const int MEAN_VALUES_SIZE = 4;
        public const int STANDARD_DEVIATION_SIZE = 4;
        #endregion

        /// <summary>
        /// This functions calculate the common part between two collections of TimeRange.
        /// Common elements between timeRangesList1 and timeRangesList2 will be returned as a collection of intersected TimeRanges.
        /// </summary>
        /// <param name="timeRangesList1">The list of TimeRanges that will be filtered out with the list of TimeRange passed in timeRangesList2.</param>
        /// <param name="timeRangesList2">The list of TimeRanges that will be used as equalSizePulsePerChannelFilteringConstraints.</param>
        /// <returns>returns a collection of common TimeRanges between timeRangesList1 and timeRangesList2.</returns>
        public static IEnumerable<TimeRange> IntersectTimeRanges(IEnumerable<TimeRange> timeRangesList1, IEnumerable<TimeRange> timeRangesList2)
        {
            // Collected in discovery order: outer loop over the first list, inner over matching
            // ranges of the second.
            var intersections = new List<TimeRange>();

            // Every range of the first list is compared with every range of the second, so the
            // cost grows with the product of the two counts. The second sequence is filtered again
            // for each outer element and must therefore be safe to enumerate several times.
            foreach (TimeRange constraintTimeRange in timeRangesList1)
            {
                // Only pairs that the TimeRange overlap test accepts are intersected. Pairs that
                // fail it are skipped without producing an entry.
                foreach (TimeRange timeRange in timeRangesList2.Where(atr => atr.IsTimeRangeOverlaping(constraintTimeRange)))
                {
                    if (TryIntersectTimeRanges(constraintTimeRange, timeRange, out TimeRange intersection))
                    {
                        // Contains relies on TimeRange equality to drop repeats. For example, two
                        // identical constraint ranges overlapping the same range yield their
                        // common part only once.
                        if (!intersections.Contains(intersection))
                        {
                            intersections.Add(intersection);
                        }
                    }
                }
            }

            return intersections;
        }

        public static bool TryIntersectTimeRanges(TimeRange timeRange1, TimeRange timeRange2, out TimeRange timeRangeIntersection)
        {
            // GetCommonRange produces the overlap together with its bound inclusiveness, and that
            // inclusiveness decides which validity test applies below.
            timeRangeIntersection = timeRange1.GetCommonRange(timeRange2);

            // When both bounds are inclusive the result must satisfy IsValidOrEmpty. A range open
            // on either side must satisfy IsValid instead, and a failing result is still returned
            // through the out parameter.
            if (timeRangeIntersection.IncludeMax && timeRangeIntersection.IncludeMin)
            {
                return timeRangeIntersection.IsValidOrEmpty;
            }

            return timeRangeIntersection.IsValid;
        }

        public static void EncodePolarValuesArrayToFloatArray(LantariaPolarValue[] polarValues, out float[] floatValues)
        {
            // Interleaves two floats per polar value, amplitude then phase, so n values give 2n
            // floats; for example [(3, 0.5), (4, 1.0)] becomes [3, 0.5, 4, 1.0]. The polar array
            // readers halve the stored count to rebuild the pairs.
            floatValues = new float[polarValues.Length * 2];
            int floatArrayIndex = 0;
            foreach (LantariaPolarValue polarValue in polarValues)
            {
                floatValues[floatArrayIndex++] = polarValue.Amplitude;
                floatValues[floatArrayIndex++] = polarValue.Phase;
            }
        }

        /// <summary>
        /// The path argument is only a fallback handed to GetFolderPath. Each file matching the
        /// extension pattern anywhere below the resolved folder becomes one identifier, created by
        /// identifierCreator from the file's full path.
        /// </summary>
        public static IEnumerable<T> GetDataRepositoryIdentifiers<T>(Func<string, T> identifierCreator, string extension, string path = "C:\\CymeDor Data\\") where T : IDataRepositoryIdentifier
        {
            var identifiers = new List<T>();

            // The folder is the data root special folder; the given path is used when it cannot be
            // resolved.
            string? folderPath = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CymeDorData, path);

            // An empty or whitespace folder path returns the empty list instead of letting
            // DirectoryInfo throw.
            if (!string.IsNullOrWhiteSpace(folderPath))
            {
                var directoryInfo = new DirectoryInfo(folderPath);

                FileInfo[]? hdFileInfos = null;

                try
                {
                    // AllDirectories makes the search recursive, and extension is used as the
                    // GetFiles search pattern. Only DirectoryNotFoundException is absorbed; other
                    // exceptions such as access denial propagate to the caller.
                    hdFileInfos = directoryInfo.GetFiles(extension, SearchOption.AllDirectories);
                }
                catch (DirectoryNotFoundException)
                {
                    // A missing data folder simply yields no identifiers
                }

                if (hdFileInfos != null)
                {
                    foreach (FileInfo fileInfo in hdFileInfos)
                    {
                        // One identifier per file, added in the order GetFiles returned them.
                        identifiers.Add(identifierCreator(fileInfo.FullName));
                    }
                }
            }

            return identifiers;
        }

        /// <summary>
        /// Layout is an Int32 byte count followed by the UTF-8 bytes, and the return value is the
        /// total written. For example, "abc" writes 3 + 4 = 7 bytes, and "é" is 2 UTF-8 bytes,
        /// giving 6. Null and empty strings are both written as count 0, so TryDeserializeString
        /// returns string.Empty for either.
        /// </summary>
        public static int SerializeString(this BinaryWriter binaryWriter, string value)
        {
            // If no string is defined, we just write 0 as length of string and nothing else
            if (string.IsNullOrEmpty(value))
            {
                // The literal 0 is an int, so this writes a 4-byte Int32 prefix, which is why 4 is
                // returned.
                binaryWriter.Write(0);
                return 4;
            }

            // The prefix counts UTF-8 bytes, not characters, because non-ASCII characters take
            // more than one byte.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);

            binaryWriter.Write(bytes.Length);
            binaryWriter.Write(bytes);

            return bytes.Length + 4;
        }

        public static bool TryDeserializeString(this BinaryReader binaryReader, out string value)
        {
            try
            {
                // Reads the Int32 count written by SerializeString.
                int length = binaryReader.ReadInt32();

                // Rejects a count that would run past the end of the stream, such as one read from
                // damaged data. The 4 prefix bytes stay consumed, since the position is not
                // restored. A negative count passes this test and yields an empty string.
                if ((binaryReader.BaseStream.Position + length) > binaryReader.BaseStream.Length)
                {
                    value = null;

                    return false;
                }

                // A count of 0 gives string.Empty, so a null written by SerializeString comes back
                // as empty, not null.
                value = length > 0
                    ? System.Text.Encoding.UTF8.GetString(binaryReader.ReadBytes(length))
                    : string.Empty;

                return true;
            }
            catch (EndOfStreamException)
            {
                value = null;
                return false;
            }
        }

        public static void SerializeGuid(this BinaryWriter binaryWriter, Guid value)
        {
            // ToByteArray gives exactly 16 bytes with no length prefix, matching the
            // GUID_SIZE_IN_BYTES read back by TryDeserializeGuid.
            binaryWriter.Write(value.ToByteArray());
        }

        public static bool TryDeserializeGuid(this BinaryReader binaryReader, out Guid value)
        {
            value = Guid.Empty;

            try
            {
                // ReadBytes returns fewer than 16 bytes at the end of the stream instead of
                // throwing. The Guid constructor then throws ArgumentException for the short
                // array, which the catch below turns into false.
                value = new Guid(binaryReader.ReadBytes(GUID_SIZE_IN_BYTES));

                return true;
            }
            catch (Exception e)
            {
                // The catch takes every exception type, unlike the primitive readers that only
                // catch IOException.
                _logger.Error(e, "Unable to TryDeserializeGuid.");

                return false;
            }
        }

        public static void SerializeVersion(this BinaryWriter binaryWriter, Version value)
        {
            binaryWriter.Write(value.Major);
            binaryWriter.Write(value.Minor);
        }

        public static bool TryDeserializeVersion(this BinaryReader binaryReader, out Version version)
        {
            // version stays null on any failure. Major is read before minor, which must match the
            // write order in SerializeVersion.
            version = null;

            if (!TryDeserializeInt(binaryReader, out int major))
            {
                _logger.Error("Unable to extract major version within TryDeserializeVersion.");

                return false;
            }

            if (!TryDeserializeInt(binaryReader, out int minor))
            {
                _logger.Error("Unable to extract minor version within TryDeserializeVersion.");

                return false;
            }

            // The Version constructor throws ArgumentOutOfRangeException for negative parts, and
            // nothing here catches it.
            version = new Version(major, minor);

            return true;
        }

        public static void SerializeDateTime(this BinaryWriter binaryWriter, DateTime value)
        {
            // Local times are converted to UTC before their ticks are stored as an 8-byte Int64.
            // Utc and Unspecified values are stored unchanged. Because the reader always marks the
            // ticks as Utc, an Unspecified value comes back interpreted as UTC.
            binaryWriter.Write(value.Kind == DateTimeKind.Local
                ? value.ToUniversalTime().Ticks
                : value.Ticks);
        }

        /// <summary>
        /// Layout is an Int32 count followed by the raw bytes. Null is written as count 0 and
        /// returns 4; a 10-byte array returns 14.
        /// </summary>
        public static int SerializeByteArray(this BinaryWriter binaryWriter, byte[] values)
        {
            // Size of the Int32 count that precedes the bytes.
            const int offset = 4;

            if (values == null)
            {
                binaryWriter.Write(0);

                return offset;
            }

            binaryWriter.Write(values.Length);
            binaryWriter.Write(values);

            return offset + values.Length;
        }

        /// <summary>
        /// When isDefaultTimestampIsInvalid is true, ticks equal to 0 make the method return false
        /// without logging. dateTime still holds the tick-0 UTC value in that case.
        /// </summary>
        public static bool TryDeserializeDateTime(this BinaryReader binaryReader, out DateTime dateTime, bool isDefaultTimestampIsInvalid = false)
        {
            dateTime = new DateTime();

            bool isTimestampDefault;
            try
            {
                long tick = binaryReader.ReadInt64();
                isTimestampDefault = isDefaultTimestampIsInvalid && (tick == 0);

                // The stored ticks are always treated as UTC. Ticks outside the DateTime range
                // make the constructor throw ArgumentOutOfRangeException, which is logged and
                // turned into false.
                dateTime = new DateTime(tick, DateTimeKind.Utc);
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                _logger.Error(aoore, "Unable to parse timestamp.");

                return false;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse timestamp.");

                return false;
            }

            return !isTimestampDefault;
        }

        /// <summary>
        /// Same pattern as the other primitive readers. The out value is preset to a default, only
        /// IOException (including end of stream) is caught, and failure is logged and returns
        /// false.
        /// </summary>
        public static bool TryDeserializeLong(this BinaryReader binaryReader, out long value)
        {
            value = 0L;

            try
            {
                value = binaryReader.ReadInt64();

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse value.");

                return false;
            }
        }

        public static bool TryDeserializeBoolean(this BinaryReader binaryReader, out bool value)
        {
            value = false;

            try
            {
                // ReadBoolean consumes one byte and treats any nonzero byte as true.
                value = binaryReader.ReadBoolean();

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse value.");

                return false;
            }
        }

        public static bool TryDeserializeByte(this BinaryReader binaryReader, out byte value)
        {
            value = 0;

            try
            {
                value = binaryReader.ReadByte();

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse value.");

                return false;
            }
        }

        public static bool TryDeserializeInt(this BinaryReader binaryReader, out int value)
        {
            value = 0;

            try
            {
                value = binaryReader.ReadInt32();

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse value.");

                return false;
            }
        }

        public static bool TryDeserializeEventLevel(this BinaryReader binaryReader, out LantariaEventLevel eventLevel)
        {
            // Main is only what the out value holds after an IO failure. For an undefined byte,
            // the out value keeps the undefined cast value even though false is returned.
            eventLevel = LantariaEventLevel.Main;

            try
            {
                // An event level takes one byte in the stream.
                eventLevel = (LantariaEventLevel)binaryReader.ReadByte();

                // A byte with no defined LantariaEventLevel member is rejected, even though the cast
                // itself always succeeds.
                if (!Enum.IsDefined(typeof(LantariaEventLevel), eventLevel))
                {
                    _logger.Error($"Wrong type: {eventLevel} unexpected in TryDeserializeEventLevel.");

                    return false;
                }

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse value.");

                return false;
            }
        }

        public static bool TryDeserializeSamplingMode(this BinaryReader binaryReader, out SamplingMode samplingMode)
        {
            // Unlike the event level, the sampling mode takes a 4-byte Int32. An undefined value
            // also stays in the out parameter while false is returned.
            samplingMode = SamplingMode.OPO;
            try
            {
                samplingMode = (SamplingMode)binaryReader.ReadInt32();

                if (!Enum.IsDefined(typeof(SamplingMode), samplingMode))
                {
                    _logger.Error($"Wrong type: {samplingMode} unexpected in TryDeserializeSamplingMode.");
                    return false;
                }

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse deserializeSamplingMode value.");

                return false;
            }
        }

        /// <summary>
        /// Reads 12 bytes in order: an Int32 mode, a float precision and a float rate. Any failure
        /// leaves samplingSettings null. A bad mode returns without a second log because
        /// TryDeserializeSamplingMode has already logged it.
        /// </summary>
        public static bool TryDeserializeStandardSamplingSettings(this BinaryReader binaryReader, out StandardSamplingSettings samplingSettings)
        {
            samplingSettings = null;

            if (!TryDeserializeSamplingMode(binaryReader, out SamplingMode samplingMode))
            {
                return false;
            }

            if (!TryDeserializeFloat(binaryReader, out float samplingRatePrecision))
            {
                _logger.Error("Unable to parse samplingRate within TryDeserializeStandardSamplingSettings deserialize.");

                return false;
            }

            if (!TryDeserializeFloat(binaryReader, out float samplingRate))
            {
                _logger.Error("Unable to parse samplingRate within TryDeserializeStandardSamplingSettings deserialize.");

                return false;
            }

            // The argument order follows the read order: mode, precision, rate.
            samplingSettings = new StandardSamplingSettings(samplingMode, samplingRatePrecision, samplingRate);

            return true;
        }

        public static bool TryDeserializeSeverity(this BinaryReader binaryReader, out SeverityLevel severityLevel)
        {
            severityLevel = SeverityLevel.Unknown;
            try
            {
                // One byte wraps into a SeverityLevel without checking it against AllSeverities,
                // unlike TryParseSeverityLevel, which rejects unknown values.
                severityLevel = new SeverityLevel(binaryReader.ReadByte());
                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to deserialize severity value.");
                return false;
            }
        }

        /// <summary>
        /// Layout is an Int32 count followed by one byte per level. A count of zero or less is
        /// logged and treated as empty, so the method returns true with a null array rather than an
        /// empty one.
        /// </summary>
        public static bool TryDeserializeSeverityArray(this BinaryReader binaryReader, out SeverityLevel[] array)
        {
            try
            {
                int length = binaryReader.ReadInt32();

                if (length <= 0)
                {
                    _logger.Error("Unexpected severity array lenght <= 0, length = " + length);

                    length = 0;
                }

                array = null;

                // Bounds check at one byte per element, done before any element is read.
                if ((binaryReader.BaseStream.Position + length) > binaryReader.BaseStream.Length)
                {
                    _logger.Error("Attempt to read outside of file stream while deserializing a severity array.");

                    return false;
                }

                if (length > 0)
                {
                    array = new SeverityLevel[length];

                    for (var i = 0; i < length; i++)
                    {
                        // Uses SeverityLevel's conversion from byte; the values are not checked
                        // against AllSeverities here.
                        array[i] = (SeverityLevel)binaryReader.ReadByte();
                    }
                }

                return true;
            }
            catch (EndOfStreamException)
            {
                array = null;
                return false;
            }
        }

        /// <summary>
        /// Layout is an Int32 count followed by 4 bytes per int, returning 4 + 4n; three ints give
        /// 16. Null is written as count 0, which TryDeserializeIntArray turns back into a null
        /// array.
        /// </summary>
        public static int SerializeIntArray(this BinaryWriter binaryWriter, int[] values)
        {
            const int offset = 4;

            if (values == null)
            {
                _logger.Debug("SerializeIntArray values null");

                binaryWriter.Write(0);

                return offset;
            }

            binaryWriter.Write(values.Length);
            binaryWriter.Write(Serializer.ToBytes(values));

            return offset + (values.Length * 4);
        }

        /// <summary>
        /// Counterpart of SerializeIntArray. A count of zero or less is logged at debug level and
        /// returns true with a null array.
        /// </summary>
        public static bool TryDeserializeIntArray(this BinaryReader binaryReader, out int[] array)
        {
            try
            {
                int length = binaryReader.ReadInt32();

                if (length <= 0)
                {
                    _logger.Debug("Unexpected int array lenght <= 0, length = " + length);

                    length = 0;
                }

                array = null;

                // Checks that count × 4 bytes remain before allocating, so a corrupt count cannot
                // trigger a huge allocation past the end of the stream.
                if (!IsReadPositionValid(binaryReader, length, DATA_FLAG_SIZE)) // 4 => int size
                {
                    return false;
                }

                if (length > 0)
                {
                    array = new int[length];

                    for (var i = 0; i < length; i++)
                    {
                        array[i] = binaryReader.ReadInt32();
                    }
                }

                return true;
            }
            catch (EndOfStreamException)
            {
                array = null;

                return false;
            }
        }

        /// <summary>
        /// Layout is an Int32 count followed by 4 bytes per float; five floats give 4 + 20 = 24.
        /// Null is marked by count -1 here, while the int and byte array writers use 0. The reader
        /// treats any count of zero or less as empty, so both become a null array.
        /// </summary>
        public static int SerializeFloatArrayAndLength(this BinaryWriter binaryWriter, float[] values)
        {
            const int offest = 4; // 4 = length of the length written

            if (values == null)
            {
                _logger.Debug("SerializeFloatArrayAndLength values null");

                binaryWriter.Write(-1);

                return offest;
            }

            binaryWriter.Write(values.Length);
            binaryWriter.Write(Serializer.ToBytes(values, 0));

            return offest + (values.Length * SAMPLING_FREQUENCIES_SIZE);
        }

        /// <summary>
        /// Counterpart of SerializeFloatArrayAndLength. Counts of zero or less, including the -1
        /// null marker, return true with a null array.
        /// </summary>
        public static bool TryDeserializeFloatArrayAndLength(this BinaryReader binaryReader, out float[] array)
        {
            try
            {
                int length = binaryReader.ReadInt32();

                if (length <= 0)
                {
                    _logger.Debug("Unexpected float array lenght <= 0, length = " + length);

                    length = 0;
                }

                array = null;

                if (!IsReadPositionValid(binaryReader, length, SAMPLING_FREQUENCIES_SIZE))
                {
                    return false;
                }

                if (length > 0)
                {
                    array = new float[length];

                    for (var i = 0; i < length; i++)
                    {
                        array[i] = binaryReader.ReadSingle();
                    }
                }

                return true;
            }
            catch (EndOfStreamException)
            {
                array = null;

                return false;
            }
        }

        /// <summary>
        /// The method returns the count of bytes written to be used to update the hd header.
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="values"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static int SerializeFloatArray(this BinaryWriter binaryWriter, float[] values, int startIndex = 0)
        {
            // Null writes nothing and returns 0. No length prefix is written, so the reader must
            // be given the count separately, as TryDeserializeFloatArray is.
            if (values == null)
            {
                return 0;
            }

            // startIndex must address an existing element. An empty array always throws here,
            // because Length - 1 is -1.
            if (startIndex < 0 || startIndex > values.Length - 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Example: 10 values with startIndex 4 leave 6 floats, so 24 bytes are reported.
            int valuesCountToWrite = values.Length - startIndex;

            binaryWriter.Write(Serializer.ToBytes(values, startIndex));

            return valuesCountToWrite * 4;
        }

        /// <summary>
        /// No prefix is read; the caller supplies the element count. The stream check runs first. A
        /// count of zero or less is logged but still returns true with a null array.
        /// </summary>
        public static bool TryDeserializeFloatArray(this BinaryReader binaryReader, int arrayLength, out float[] array)
        {
            array = null;

            if (!IsReadPositionValid(binaryReader, arrayLength, SAMPLING_FREQUENCIES_SIZE))
            {
                return false;
            }

            if (arrayLength > 0)
            {
                array = new float[arrayLength];

                for (var i = 0; i < arrayLength; i++)
                {
                    array[i] = binaryReader.ReadSingle();
                }
            }
            else
            {
                _logger.Error("We have tried to deserialize an array with arrayLength" + arrayLength);
            }

            return true;
        }

        /// <summary>
        /// ReadByte runs outside the try block, so end of stream propagates to the caller. The cast
        /// through object is an unboxing conversion that throws InvalidCastException when TEnum
        /// does not match the boxed byte; that case is caught and returns false. Enum.IsDefined is
        /// not checked.
        /// </summary>
        public static bool TryDeserializeEnumFromByte<TEnum>(BinaryReader binaryReader, out TEnum value) where TEnum : struct, IConvertible
        {
            var tempValue = binaryReader.ReadByte();

            try
            {
                value = (TEnum)(object)tempValue;

                return true;
            }
            catch (Exception e)
            {
                // If the conversion fails an exception is thrown
                _logger.Error(e, "Unable to convert value.");
                value = default;

                return false;
            }
        }

        public static bool TryDeserializeFloat(this BinaryReader binaryReader, out float value)
        {
            // NaN is what the out value holds when the read fails.
            value = float.NaN;

            try
            {
                value = binaryReader.ReadSingle();

                return true;
            }
            catch (IOException ioe)
            {
                _logger.Error(ioe, "Unable to parse value.");

                return false;
            }
        }

        /// <summary>
        /// The method returns the count of bytes written to be used to update the hd header.
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="values"></param>
        /// <param name="rangeMin"></param>
        /// <param name="rangeMax"></param>
        /// <param name="hasOutOfScaleValues"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static int SerializeFloatToScaledUInt16Array(BinaryWriter binaryWriter, float[] values, float rangeMin, float rangeMax, out bool hasOutOfScaleValues, int startIndex = 0)
        {
            // Cleared first so that a null array reports no clamping.
            hasOutOfScaleValues = false;

            if (values == null)
            {
                return 0;
            }

            // Same startIndex rule as SerializeFloatArray: an empty array always throws.
            if (startIndex < 0 || startIndex > values.Length - 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            // This holds the full length, so the loop runs from startIndex to the end and the
            // returned byte count subtracts startIndex. For example, 10 values from index 4 write
            // 6 ushorts, or 12 bytes.
            int valuesCountToWrite = values.Length;

            for (int i = startIndex; i < valuesCountToWrite; i++)
            {
                float value = values[i];

                // Values are clamped into [rangeMin, rangeMax] before scaling, and any clamp sets
                // the out flag. With range [0, 10], a value of 12 is stored as 10. NaN fails both
                // comparisons and reaches the scaler unchanged.
                if (value < rangeMin)
                {
                    value = rangeMin;
                    hasOutOfScaleValues = true;
                }
                if (value > rangeMax)
                {
                    value = rangeMax;
                    hasOutOfScaleValues = true;
                }

                // Each value is stored as two bytes, which is what the returned count and the
                // ReadUInt16 calls in the readers assume.
                binaryWriter.Write(ScaledUInt16.ComputeScaledValue(rangeMin, rangeMax, value));
            }

            // Count of written Bytes
            return (valuesCountToWrite - startIndex) * 2;
        }

        /// <summary>
        /// Must be given the same rangeMin and rangeMax used when writing, since decoding with
        /// different bounds maps the same ushorts to different floats. The count comes from the
        /// caller, and the bounds check uses 2 bytes per element.
        /// </summary>
        public static bool TryDeserializeScaledUInt16ToFloatArray(BinaryReader binaryReader, float rangeMin, float rangeMax, int arrayLength, out float[] array)
        {
            array = null;

            if (!IsReadPositionValid(binaryReader, arrayLength, 2)) // 2 => ushort
            {
                return false;
            }

            if (arrayLength > 0)
            {
                array = new float[arrayLength];

                for (var i = 0; i < arrayLength; i++)
                {
                    array[i] = ScaledUInt16.ComputeFloatValue(rangeMin, rangeMax, binaryReader.ReadUInt16());
                }
            }
            else
            {
                _logger.Error("We have tried to deserialize an array with arrayLength" + arrayLength);
            }

            return true;
        }

        /// <summary>
        /// Writes an Int32 count followed by one scaled ushort per value, clamping as in
        /// SerializeFloatToScaledUInt16Array. Five values return 4 + 10 = 14 bytes. Null is marked
        /// by -1, which the reader treats as an empty, null array.
        /// </summary>
        public static int SerializeFloatToScaledUInt16ArrayAndLength(BinaryWriter binaryWriter, float[] values, float rangeMin, float rangeMax, out bool hasOutOfScaleValues)
        {
            hasOutOfScaleValues = false;

            if (values == null)
            {
                _logger.Error("SerializeFloatToScaledArrayAndLength values null");

                binaryWriter.Write(-1);

                return 4; // 4 => one int
            }

            int length = values.Length;

            binaryWriter.Write(length);

            for (int i = 0; i < length; i++)
            {
                float value = values[i];

                if (value < rangeMin)
                {
                    value = rangeMin;
                    hasOutOfScaleValues = true;
                }
                if (value > rangeMax)
                {
                    value = rangeMax;
                    hasOutOfScaleValues = true;
                }

                binaryWriter.Write(ScaledUInt16.ComputeScaledValue(rangeMin, rangeMax, value));
            }

            return 4 + (length * 2); // 2 => ushort, 4 => Length int
        }

        /// <summary>
        /// Counterpart of SerializeFloatToScaledUInt16ArrayAndLength. It needs the same bounds as
        /// the writer, and counts of zero or less return true with a null array.
        /// </summary>
        public static bool TryDeserializeScaledUInt16ToFloatArrayAndLength(BinaryReader binaryReader, float rangeMin, float rangeMax, out float[] array)
        {
            try
            {
                int length = binaryReader.ReadInt32();

                if (length <= 0)
                {
                    _logger.Error("Unexpected array lenght <= 0, length = " + length);

                    length = 0;
                }

                array = null;

                if (!IsReadPositionValid(binaryReader, length, 2)) // 2 => ushort
                {
                    return false;
                }

                if (length > 0)
                {
                    array = new float[length];

                    for (var i = 0; i < length; i++)
                    {
                        array[i] = ScaledUInt16.ComputeFloatValue(rangeMin, rangeMax, binaryReader.ReadUInt16());
                    }
                }

                return true;
            }
            catch (EndOfStreamException)
            {
                array = null;

                return false;
            }
        }

        /// <summary>
        /// Expects the interleaved amplitude/phase layout produced by
        /// EncodePolarValuesArrayToFloatArray. Even positions are scaled with the caller's range
        /// and odd positions with the fixed ±2π phase range. With range [0, 10], [3, 0.5, 4, 7.0]
        /// stores 7.0 as about 6.283 and sets the flag.
        /// </summary>
        public static int SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(BinaryWriter binaryWriter, float[] values, float rangeMin, float rangeMax, out bool hasOutOfScaleValues)
        {
            hasOutOfScaleValues = false;

            if (values == null)
            {
                _logger.Error("SerializeFloatWithPhaseToScaledArrayAndLength values null");

                binaryWriter.Write(-1);

                return 4; // 4 => size of int
            }

            int length = values.Length;

            binaryWriter.Write(length);

            for (int i = 0; i < length; i++)
            {
                float value = values[i];

                float localRangeMin;
                float localRangeMax;

                // Position parity alone decides the range, so an array that does not start with an
                // amplitude is scaled with the wrong bounds.
                if ((i % 2) == 0) // the first one is amplitude
                {
                    localRangeMin = rangeMin;
                    localRangeMax = rangeMax;
                }
                else // the second one is the offset
                {
                    localRangeMin = PHASE_MIN_SCALE_VALUE;
                    localRangeMax = PHASE_MAX_SCALE_VALUE;
                }

                // Clamping uses whichever range was chosen for this position.
                if (value < localRangeMin)
                {
                    value = localRangeMin;
                    hasOutOfScaleValues = true;
                }

                if (value > localRangeMax)
                {
                    value = localRangeMax;
                    hasOutOfScaleValues = true;
                }

                binaryWriter.Write(ScaledUInt16.ComputeScaledValue(localRangeMin, localRangeMax, value));
            }

            // The count written is the number of floats, two per polar value, not the number of
            // pairs. Both polar readers divide it by 2.
            return 4 + (length * 2); // 2 => size of ushort, 4 => size of int
        }

        /// <summary>
        /// Reads a float count followed by raw magnitude/phase float pairs, as
        /// SerializeFloatArrayAndLength writes for an encoded polar array. The count is halved, so
        /// an odd count such as 5 builds 2 values and leaves the fifth float unread in the stream.
        /// </summary>
        public static bool TryDeserializePolarValueArrayAndLength(this BinaryReader binaryReader, out LantariaPolarValue[] array)
        {
            try
            {
                int initialLength = binaryReader.ReadInt32();

                if (initialLength <= 0)
                {
                    _logger.Error("Unexpected array lenght <= 0, length = " + initialLength);

                    initialLength = 0;
                }

                int length = initialLength / 2; // we div 2 because we are sure that we have 1 Mag + 1 Phs

                array = null;

                // Each pair is two 4-byte floats, 8 bytes, checked before allocation.
                if (!IsReadPositionValid(binaryReader, length, 8)) // 8 => Mag + Phs
                {
                    return false;
                }

                if (length > 0)
                {
                    array = new LantariaPolarValue[length];

                    for (var i = 0; i < array.Length; i++)
                    {
                        // Magnitude is read before phase, matching the interleaving order of the
                        // writers.
                        var magnitude = binaryReader.ReadSingle();
                        var phase = binaryReader.ReadSingle();

                        array[i] = new LantariaPolarValue(magnitude, phase);
                    }
                }

                return true;
            }
            catch (EndOfStreamException)
            {
                array = null;

                return false;
            }
        }

        /// <summary>
        /// Scaled counterpart of SerializeFloatWithPhaseToScaledUInt16ArrayAndLength. It halves the
        /// count, reads two ushorts per value and decodes the magnitude with the caller's range and
        /// the phase with the fixed ±2π range. An odd count leaves the last ushort unread.
        /// </summary>
        public static bool TryDeserializeScaledUInt16ToPolarValueArrayAndLength(BinaryReader binaryReader, float rangeMin, float rangeMax, out LantariaPolarValue[] array)
        {
            try
            {
                int initialLength = binaryReader.ReadInt32();

                if (initialLength <= 0)
                {
                    _logger.Error("Unexpected array lenght <= 0, length = " + initialLength);

                    initialLength = 0;
                }

                int length = initialLength / 2; // we div 2 because we are sure that we have 1 Mag + 1 Phs

                array = null;

                // Each pair is two 2-byte ushorts, 4 bytes.
                if (!IsReadPositionValid(binaryReader, length, 4)) // 4 => size of USHORT * 2
                {
                    return false;
                }

                if (length > 0)
                {
                    array = new LantariaPolarValue[length];

                    for (var i = 0; i < array.Length; i++)
                    {
                        float magnitude = ScaledUInt16.ComputeFloatValue(rangeMin, rangeMax, binaryReader.ReadUInt16());
                        float phase = ScaledUInt16.ComputeFloatValue(PHASE_MIN_SCALE_VALUE, PHASE_MAX_SCALE_VALUE, binaryReader.ReadUInt16());

                        array[i] = new LantariaPolarValue(magnitude, phase);
                    }
                }

                return true;
            }
            catch (EndOfStreamException)
            {
                array = null;

                return false;
            }
        }

        #region Utils Methods

        /// <summary>
        /// This method try to parse a bool from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseBoolean(this byte[] array, int startIndex, out bool value)
        {
            value = false;

            try
            {
                // BitConverter treats any nonzero byte as true. Only an out-of-range startIndex is
                // caught; a null array is not.
                value = BitConverter.ToBoolean(array, startIndex);

                return true;
            }
            catch (ArgumentOutOfRangeException aoore)
            {
                _logger.Error(aoore, $"Unable to parse bool; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// This method try to parse a DateTime from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseDateTime(this byte[] array, int startIndex, out DateTime value)
        {
            value = new DateTime();

            try
            {
                // Needs 8 bytes from startIndex. A short tail raises ArgumentException, and a bad
                // index or ticks outside the DateTime range raise ArgumentOutOfRangeException;
                // both are caught. ArgumentNullException is excluded, so a null array propagates.
                // Ticks are read as UTC, matching SerializeDateTime.
                value = new DateTime(BitConverter.ToInt64(array, startIndex), DateTimeKind.Utc);

                return true;
            }
            catch (ArgumentException ae) when (!(ae is ArgumentNullException))
            {
                _logger.Error(ae, $"Unable to parse DateTime; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// This method try to parse a TimeSpan from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseTimeSpan(this byte[] array, int startIndex, out TimeSpan value)
        {
            value = new TimeSpan();

            try
            {
                // FromTicks accepts any long, so only array bounds can fail here.
                value = TimeSpan.FromTicks(BitConverter.ToInt64(array, startIndex));

                return true;
            }
            catch (ArgumentException ae) when (!(ae is ArgumentNullException))
            {
                _logger.Error(ae, $"Unable to parse TimeSpan; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// This method try to parse a float from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseFloat(this byte[] array, int startIndex, out float value)
        {
            value = float.NaN;

            try
            {
                // BitConverter reads in the platform's byte order, while BinaryWriter always
                // writes little-endian; the two agree on little-endian machines.
                value = BitConverter.ToSingle(array, startIndex);

                return true;
            }
            catch (ArgumentException ae) when (!(ae is ArgumentNullException))
            {
                _logger.Error(ae, $"Unable to parse float; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// This method try to parse a int from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseInt(this byte[] array, int startIndex, out int value)
        {
            value = 0;

            try
            {
                value = BitConverter.ToInt32(array, startIndex);

                return true;
            }
            catch (ArgumentException ae) when (!(ae is ArgumentNullException))
            {
                _logger.Error(ae, $"Unable to parse int; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// This method try to parse a hd revision from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseUInt(this byte[] array, int startIndex, out uint value)
        {
            value = 0;

            try
            {
                // Same 4-byte read as TryParseInt, but unsigned; TryParseEnumFromUInt uses it.
                value = BitConverter.ToUInt32(array, startIndex);

                return true;
            }
            catch (ArgumentException ae) when (!(ae is ArgumentNullException))
            {
                _logger.Error(ae, $"Unable to parse int; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// This method try to parse a byte from the byte[].
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="value"></param>
        /// <returns>True if success, else if failed.</returns>
        public static bool TryParseByte(this byte[] array, int startIndex, out byte value)
        {
            // An explicit bounds test stands in for exception handling, since reading a single
            // byte needs no converter.
            if (startIndex < array.Length)
            {
                value = array[startIndex];

                return true;
            }

            value = 0;

            _logger.Error($"Unable to parse byte; startIndex: {startIndex}, payload length: {array.Length}.");

            return false;
        }

        public static bool TryParseLong(this byte[] array, int startIndex, out long value)
        {
            value = 0;

            try
            {
                value = BitConverter.ToInt64(array, startIndex);

                return true;
            }
            catch (ArgumentException ae) when (!(ae is ArgumentNullException))
            {
                _logger.Error(ae, $"Unable to parse long; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }
        }

        /// <summary>
        /// Layout is two floats, magnitude then phase, 8 bytes in all. startIndex is a local copy,
        /// so the caller must advance its own index by 8. For example, startIndex 16 reads bytes
        /// 16–19 and 20–23.
        /// </summary>
        public static bool TryParsePolarValue(this byte[] array, int startIndex, out LantariaPolarValue polarValue)
        {
            polarValue = new LantariaPolarValue();

            // Magnitude
            if (!TryParseFloat(array, startIndex, out float magnitude))
            {
                _logger.Error($"Unable to parse magnitude within TryParsePolarValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            // Moves past the 4-byte magnitude to the phase.
            startIndex += FREQUENCY_SIZE;

            // Phase
            if (!TryParseFloat(array, startIndex, out float phase))
            {
                _logger.Error($"Unable to parse phase within TryParsePolarValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            polarValue = new LantariaPolarValue(magnitude, phase);

            return true;
        }

        /// <summary>
        /// Layout is three floats, magnitude, real, imaginary, 12 bytes; the caller advances its
        /// own index.
        /// </summary>
        public static bool TryParsePhasorValue(this byte[] array, int startIndex, out LantariaPhasorValue phasorValue)
        {
            phasorValue = new LantariaPhasorValue();

            // Magnitude
            if (!TryParseFloat(array, startIndex, out float magnitude))
            {
                _logger.Error($"Unable to parse magnitude within TryParsePhasorValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            startIndex += FREQUENCY_SIZE;

            // real
            if (!TryParseFloat(array, startIndex, out float real))
            {
                _logger.Error($"Unable to parse real within TryParsePhasorValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            startIndex += FREQUENCY_SIZE;

            // imiginary
            if (!TryParseFloat(array, startIndex, out float imaginary))
            {
                _logger.Error($"Unable to parse imaginary within TryParsePhasorValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            phasorValue = new LantariaPhasorValue(magnitude, real, imaginary);

            return true;
        }

        /// <summary>
        /// Layout is two floats, real then imaginary, 8 bytes.
        /// </summary>
        public static bool TryParseCartesianValue(this byte[] array, int startIndex, out LantariaCartesianValue cartesianValue)
        {
            cartesianValue = new LantariaCartesianValue();

            // real
            if (!TryParseFloat(array, startIndex, out float real))
            {
                _logger.Error($"Unable to parse real within TryParseCartesianValue; startIndex: {startIndex}, payload length: {array.Length}.");
                return false;
            }

            startIndex += FREQUENCY_SIZE;

            // imiginary
            if (!TryParseFloat(array, startIndex, out float imaginary))
            {
                _logger.Error($"Unable to parse imaginary within TryParseCartesianValue; startIndex: {startIndex}, payload length: {array.Length}.");
                return false;
            }

            cartesianValue = new LantariaCartesianValue(real, imaginary);
            return true;
        }

        /// <summary>
        /// Layout is two floats, cumulated frequency then peak frequency, 8 bytes.
        /// </summary>
        public static bool TryParseFrequencyLineValue(this byte[] array, int startIndex, out LantariaFrequencyLineValue frequencyLineValue)
        {
            frequencyLineValue = new LantariaFrequencyLineValue();

            // cumultaedFreq
            if (!TryParseFloat(array, startIndex, out float cumultaedFreq))
            {
                _logger.Error($"Unable to parse cumultaedFreq within TryParseFrequencyLineValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            startIndex += FREQUENCY_SIZE;

            // peakFreq
            if (!TryParseFloat(array, startIndex, out float peakFreq))
            {
                _logger.Error($"Unable to parse peakFreq within TryParseFrequencyLineValue; startIndex: {startIndex}, payload length: {array.Length}.");

                return false;
            }

            frequencyLineValue = new LantariaFrequencyLineValue(cumultaedFreq, peakFreq);

            return true;
        }

        public static bool TryParseSeverityLevel(this byte[] array, int startIndex, out SeverityLevel severityLevel)
        {
            // The byte is indexed directly with no bounds test, unlike TryParseByte, so startIndex
            // must lie within the array.
            severityLevel = new SeverityLevel(array[startIndex]);

            // Values not listed in AllSeverities are replaced by Unknown and reported as false.
            if (!SeverityLevel.AllSeverities.Contains(severityLevel))
            {
                _logger.Error($"Unable to parse SeverityLevel value within TryParseSeverityLevel; startIndex: {startIndex}, payload length: {array.Length}, value: {severityLevel.Value}.");

                severityLevel = SeverityLevel.Unknown;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a 4-byte unsigned value and unboxes it to TEnum. A mismatch between TEnum and the
        /// boxed uint throws InvalidCastException, which is caught and returns false with the
        /// default value. Defined members are not checked.
        /// </summary>
        public static bool TryParseEnumFromUInt<TEnum>(byte[] array, int startIndex, out TEnum value) where TEnum : struct, IConvertible
        {
            if (!TryParseUInt(array, startIndex, out uint tempValue))
            {
                _logger.Error($"Unable to parse XID value within TryParseEnumFromInt; startIndex: {startIndex}, payload length: {array.Length}.");

                value = default;

                return false;
            }

            try
            {
                value = (TEnum)(object)tempValue;

                return true;
            }
            catch (Exception e)
            {
                // If the conversion fails an exception is thrown
                _logger.Error(e, "Unable to convert value.");

                value = default;

                return false;
            }
        }

        /// <summary>
        /// Byte-sized variant of TryParseEnumFromUInt. A missing byte and a failed unboxing both
        /// return false with the default value.
        /// </summary>
        public static bool TryParseEnumFromByte<TEnum>(byte[] array, int startIndex, out TEnum value) where TEnum : struct, IConvertible
        {
            if (!TryParseByte(array, startIndex, out byte tempValue))
            {
                _logger.Error($"Unable to parse XID value within TryParseEnumFromByte; startIndex: {startIndex}, payload length: {array.Length}.");

                value = default;

                return false;
            }

            try
            {
                value = (TEnum)(object)tempValue;

                return true;
            }
            catch (Exception e)
            {
                // If the conversion fails an exception is thrown
                _logger.Error(e, "Unable to convert value.");

                value = default;

                return false;
            }
        }

        #endregion Utils Methods

        #region Waveform Computation Methods

        /// <summary>
        /// Time of a point = timestamp − endDeltaTime − (pointCount − indexOfPoint − 1) × step
        /// seconds, rounded to whole ticks; the last point falls at timestamp − endDeltaTime. For
        /// example, pointCount 1000, step 0.001 s and index 0 give 0.999 s, or 9,990,000 ticks,
        /// earlier. The result is always UTC.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static DateTime ComputeWaveformTimeValue(DateTime timestamp, TimeSpan endDeltaTime, int pointCount, int indexOfPoint, float step)
        {
            // Ticks in one second = 10000000
            // step is in second
            // time = start - (waveFormDuration - indexOfPoint .step)
            return new DateTime(timestamp.Ticks - endDeltaTime.Ticks - (long)Math.Round((pointCount - indexOfPoint - 1) * step * 10000000), DateTimeKind.Utc);
        }

        /// <summary>
        /// Single pass that accumulates the sum and the sum of squares and tracks extremes. Strict
        /// comparisons keep the first index of a repeated min or max. The deviation divides by n −
        /// 1, so one value gives 0/0 = NaN. For example, [1, 2, 3] gives mean 2 and deviation
        /// sqrt((14 − 36/3) / 2) = 1. An empty array yields zeros and -1 indices.
        /// </summary>
        public static void ComputeWaveformStatisticsValues(float[] values, out float min, out int minIndex, out float max, out int maxIndex, out double meanValue, out double standardDeviation)
        {
            if (values.Length > 0)
            {
                min = float.MaxValue;
                max = float.MinValue;
                minIndex = -1;
                maxIndex = -1;

                // Despite its name, this accumulates the plain sum, which is divided by the length
                // only after the loop.
                double mean = 0;
                double sum = 0;

                for (var i = 0; i < values.Length; i++)
                {
                    float currentValue = values[i];

                    mean += currentValue;
                    sum += currentValue * currentValue;

                    if (currentValue < min)
                    {
                        min = currentValue;
                        minIndex = i;
                    }

                    if (currentValue > max)
                    {
                        max = currentValue;
                        maxIndex = i;
                    }
                }

                meanValue = mean / values.Length;
                // Uses the identity Σx² − (Σx)²/n to get the squared deviations without a second
                // pass.
                standardDeviation = Math.Sqrt((sum - ((mean * mean) / values.Length)) / (values.Length - 1));
            }
            else
            {
                meanValue = 0;
                standardDeviation = 0;
                min = 0;
                minIndex = -1;
                max = 0;
                maxIndex = -1;
            }
        }

        /// <summary>
        /// Returns the extreme values together with the matching entries of minGapValuesIndexes
        /// rather than array positions, so the two arrays are parallel. The loop runs over
        /// minGapValues, which means the index array must be at least as long. Ties keep the
        /// earliest. For example, values [5, 3, 3, 8] with indexes [10, 20, 30, 40] give min 3 at
        /// 20 and max 8 at 40.
        /// </summary>
        public static void ComputeRotorDataStatisticsValues(float[] minGapValues, int[] minGapValuesIndexes, out float minValue, out int indexOfMinValue, out float maxValue, out int indexOfMaxValue)
        {
            if (minGapValues == null)
            {
                throw new ArgumentNullException(nameof(minGapValues));
            }

            if (minGapValuesIndexes == null)
            {
                throw new ArgumentNullException(nameof(minGapValuesIndexes));
            }

            if (minGapValues.Length == 0 || minGapValuesIndexes.Length == 0)
            {
                throw new ArgumentException("The given minGaps and minGapsIndex arrays should have more than one element in it.");
            }

            // Seeding from the first element lets the loop start at 1 and avoids sentinel values.
            minValue = minGapValues[0];
            maxValue = minGapValues[0];
            indexOfMinValue = minGapValuesIndexes[0];
            indexOfMaxValue = minGapValuesIndexes[0];

            for (var i = 1; i < minGapValues.Length; i++)
            {
                float currentValue = minGapValues[i];

                if (currentValue < minValue)
                {
                    minValue = currentValue;
                    indexOfMinValue = minGapValuesIndexes[i];
                }

                if (currentValue > maxValue)
                {
                    maxValue = currentValue;
                    indexOfMaxValue = minGapValuesIndexes[i];
                }
            }
        }

        #endregion Waveform Computation Methods

        #region Private Methods

        /// <summary>
        /// Confirms that arrayLength × oneElementSize bytes remain after the current position. A
        /// zero or negative product always passes. The checked context also covers the int
        /// multiplication, so 600,000,000 × 4 overflows and returns false instead of wrapping.
        /// Reading Length requires a seekable stream.
        /// </summary>
        private static bool IsReadPositionValid(BinaryReader binaryReader, int arrayLength, int oneElementSize)
        {
            try
            {
                if (checked(binaryReader.BaseStream.Position + (arrayLength * oneElementSize)) > binaryReader.BaseStream.Length)
                {
                    _logger.Error("Attempt to read outside of file stream.");

                    return false;
                }
            }
            catch (OverflowException oe)
            {
                _logger.Error(oe, "Unable to check validity of stream position due to overflow.");

                return false;
            }

            return true;
        }

        #endregion Private Methods
    }
}
