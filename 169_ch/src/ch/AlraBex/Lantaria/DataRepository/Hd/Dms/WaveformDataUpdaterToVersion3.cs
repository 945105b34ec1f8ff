/*
 * Converts a version 2 waveform data file and its variable-size companion file into version 3
 * content, written to two new streams. SetNewFileContentToNewStream reads the 48-byte header
 * through TryReadHeader and writes it back with WriteHeader, stamped as version 3. It then walks
 * the fixed-size rows in order. For each row it loads the float array from the old variable-size
 * stream, copies the row's leading bytes unchanged, and writes a new position that points into the
 * new variable-size stream. For consecutive FixedFrequency rows, GetIndexToAvoidOverlapping turns
 * the time gap to the previous converted row into a sample offset that shifts this position and is
 * passed to the serializer.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using System;
using Logger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary>
    /// This class implement the updater to version 3
    /// </summary>
    internal class WaveformDataUpdaterToVersion3 : HdDataRepositoryDataFileUpdater //Inherit HdDataRepositoryDataFileUpdater such that the files can be opened in writting mode.
    {
        /// <summary>
        /// The source and target versions are passed to the base updater; the target is also the
        /// version written into every new header.
        /// </summary>
        private static readonly Version _fromVersion = new Version(2, 0);
        private static readonly Version _toVersion = new Version(3, 0);
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformDataUpdaterToVersion3));
        /// <summary>
        /// Byte count of the trailing row field that holds the row's position in the variable-size
        /// file; with RowSizeV2 of 113, that field starts at byte 105.
        /// </summary>
        private const int SIZE_OF_POSITION_IN_VARIABLE_SIZE = 8;
        /// <summary>
        /// The cursor advances by this amount for the header, and the row loop counts on from there
        /// against the file length, so it must equal what TryReadHeader consumes.
        /// </summary>
        private const int HEADER_SIZE_V2 = 48;

        /// <summary>
        /// Get the row size for v2
        /// </summary>
        public static readonly int RowSizeV2 = 113;

        /// <inheritdoc/>
        public override bool RequireVariableSizeFile { get; } = true;

        /// <summary>
        /// Initialize a new instance of <see cref="WaveformDataUpdaterToVersion3"/>
        /// </summary>
        public WaveformDataUpdaterToVersion3()
            : base(_fromVersion,
                  _toVersion,
                  DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier)
        {
        }

        /// <inheritdoc/>
        protected override bool SetNewFileContentToNewStream(IHdDataRepository dataRepository,
            string filePath,
            string variableSizeFilePath,
            System.IO.Stream streamOfFileToUpdate,
            System.IO.Stream streamContainingTheNewContentOfFile,
            System.IO.Stream streamOfVariableSizeDataFileToUpdate,
            System.IO.Stream streamContainingTheNewContentOfVariableSizeDataFile)
        {
            if (streamOfFileToUpdate is null)
            {
                throw new ArgumentNullException(nameof(streamOfFileToUpdate));
            }

            if (streamContainingTheNewContentOfFile is null)
            {
                throw new ArgumentNullException(nameof(streamContainingTheNewContentOfFile));
            }

            if (streamOfVariableSizeDataFileToUpdate is null)
            {
                throw new ArgumentNullException(nameof(streamOfVariableSizeDataFileToUpdate));
            }

            // The length is taken once before reading; the loop stops when header bytes plus
            // processed row bytes reach it.
            var currentSize = streamOfFileToUpdate.Length;

            var binaryReader = new System.IO.BinaryReader(streamOfFileToUpdate);

            var binaryReaderVariableFile = new System.IO.BinaryReader(streamOfVariableSizeDataFileToUpdate);
            var binaryWriter = new System.IO.BinaryWriter(streamContainingTheNewContentOfFile);
            var variableBinaryWriter = new System.IO.BinaryWriter(streamContainingTheNewContentOfVariableSizeDataFile);

            long cursorPosition = 0;

            // Both inputs are read from their start, whatever their current position; the
            // variable-size reader is also repositioned for every row by
            // TryParseVariableSizeDataRowFromVersion2.
            binaryReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            binaryReaderVariableFile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            if (!TryReadHeader(binaryReader,
                out Guid fileTypeIdentifier,
                out Version fileVersion,
                out int configurationNodeId,
                out int configurationNodeRevision,
                out DateTime oldestDataTimestamp,
                out DateTime newestDataTimestamp))
            {
                _logger.Error("Unable to read header of file" + filePath);
                // A header that cannot be parsed ends the conversion before anything is written to
                // the new streams.
                return false;
            }

            cursorPosition += HEADER_SIZE_V2;

            // The version read from the old header is discarded; the identifier, node id, revision
            // and both timestamps are copied, and the version becomes _toVersion.
            WriteHeader(binaryWriter, fileTypeIdentifier, _toVersion, configurationNodeId, configurationNodeRevision, oldestDataTimestamp, newestDataTimestamp);

            // 113 - 8 = 105, so bytes 0 to 104 of a row are copied as they are and bytes 105 to
            // 112 hold the old position.
            var startIndexOfFloatArray = RowSizeV2 - SIZE_OF_POSITION_IN_VARIABLE_SIZE;

            // These values carry over from one converted row to the next; null means no row has
            // been converted yet, so the first FixedFrequency row gets offset 0.
            DateTime? previousTimestamp = null;
            TimeSpan previousEndDelta = TimeSpan.Zero;

            while (cursorPosition < currentSize)
            {
                try
                {
                    // A final partial row gives fewer than 113 bytes; one of the BitConverter
                    // reads then throws, and the catch turns this into a false result.
                    var bytes = binaryReader.ReadBytes(RowSizeV2);
                    cursorPosition += RowSizeV2;

                    var timestamp = new DateTime(BitConverter.ToInt64(bytes, 0), DateTimeKind.Utc);
                    var samplingMode = (SamplingMode)BitConverter.ToInt32(bytes, 8);
                    // The stored frequency is multiplied by 2.56 before it is used to turn seconds
                    // into a number of samples.
                    var samplingFrequency = BitConverter.ToSingle(bytes, 12) * 2.56f;
                    // This eight-byte tick count at byte 37 is subtracted from the timestamp in
                    // GetIndexToAvoidOverlapping.
                    var endDeltaTime = TimeSpan.FromTicks(BitConverter.ToInt64(bytes, 37));

                    var positionInVariableSizeDataStream = BitConverter.ToInt64(bytes, startIndexOfFloatArray);

                    // A row whose float array cannot be read is skipped; the later rows are still
                    // converted.
                    if (!TryParseVariableSizeDataRowFromVersion2(binaryReaderVariableFile, positionInVariableSizeDataStream, out float[] value))
                    {
                        _logger.Error("Unable to read float array of a row in file" + filePath);
                        continue;
                    }

                    // The offset stays zero for rows that are not FixedFrequency and for the first
                    // converted row, so their stored position equals the new stream's current
                    // position.
                    int offset = 0;

                    if (samplingMode == SamplingMode.FixedFrequency) // We only consider fast sampling because we would like to avoid to having overlapping fast sampling waveform
                    {
                        if (previousTimestamp != null)
                        {
                            offset = GetIndexToAvoidOverlapping((DateTime)previousTimestamp, timestamp, previousEndDelta, endDeltaTime, samplingFrequency, value.Length);
                        }
                    }

                    // Each float takes four bytes, so the stored position moves back by offset
                    // floats from where the array is about to be written; an offset of 1000 moves
                    // it back 4000 bytes.
                    positionInVariableSizeDataStream = streamContainingTheNewContentOfVariableSizeDataFile.Position - (offset * 4);

                    //Write new header
                    binaryWriter.Write(bytes, 0, startIndexOfFloatArray);
                    // The new position follows the 105 copied bytes, so each row stays 113 bytes
                    // long.
                    binaryWriter.Write(positionInVariableSizeDataStream);

                    //Write times series array to the variable data stream
                    HdHelper.SerializeFloatArray(variableBinaryWriter, value, offset);

                    // These values are updated for every converted row, whatever its sampling
                    // mode; a skipped row leaves the values from the row before.
                    previousTimestamp = timestamp;
                    previousEndDelta = endDeltaTime;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    // Any exception ends the whole conversion with false; rows already written
                    // stay in the output streams.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the array length minus the number of samples between the current start time and
        /// the previous computed time, never below zero. Example: previous at 10 s with a zero
        /// delta, current at 11 s with a zero delta, frequency 1000 and length 2000: the gap is
        /// 1000 samples, so the result is 1000. A gap of 2000 or more gives 0.
        /// </summary>
        private static int GetIndexToAvoidOverlapping(DateTime previousTimestamp,
            DateTime timestamp,
            TimeSpan previousEndDeltaTime,
            TimeSpan endDeltaTime,
            float samplingFrequency,
            int length)
        {
            var startTime = timestamp - endDeltaTime;
            var endTime = previousTimestamp - previousEndDeltaTime;
            var difference = (startTime - endTime).TotalSeconds * samplingFrequency;
            var numberOfSampleToSkip = (int)Math.Round(difference, 0);
            return Math.Max(length - numberOfSampleToSkip, 0);
        }

        /// <summary>
        /// Try to parse the row from server version 2
        /// </summary>
        /// <param name="binaryReader">The binary reader</param>
        /// <param name="positionInVariableSizeDataStream">the position in the stream where the float array is located</param>
        /// <param name="value">The time series array</param>
        /// <returns><c>true</c> if succeed, <c>false</c> otherwise</returns>
        private static bool TryParseVariableSizeDataRowFromVersion2(System.IO.BinaryReader binaryReader, long positionInVariableSizeDataStream, out float[] value)
        {
            // The reader seeks to the stored position before each read, so rows may point anywhere
            // in the old variable-size file, in any order.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out value);
        }

        /// <summary>
        /// All outputs are set first because any failed step returns early; fields are read in the
        /// same order WriteHeader writes them.
        /// </summary>
        private static bool TryReadHeader(System.IO.BinaryReader binaryReader,
        out Guid fileTypeIdentifier,
        out Version fileVersion,
        out int configurationNodeId,
        out int configurationNodeRevision,
        out DateTime oldestDataTimestamp,
        out DateTime newestDataTimestamp)
        {
            fileVersion = null;
            configurationNodeId = 0;
            configurationNodeRevision = 0;
            oldestDataTimestamp = default;
            newestDataTimestamp = default;

            if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
            {
                _logger.Error("Unable to deserialize file identifier");
                return false;
            }

            if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
            {
                _logger.Error("Unable to deserialize version");
                return false;
            }

            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
            {
                _logger.Error("Unable to deserialize configuration node Id");
                return false;
            }

            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
            {
                _logger.Error("Unable to deserialize configuration node Id");
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp, false))
            {
                _logger.Error("Unable to deserialize timestamp of most oldest data in this file");
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp, false))
            {
                _logger.Error("Unable to deserialize timestamp of most recent data in this file");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fields go out in the order TryReadHeader reads them: identifier, version, two ints, then
        /// the two timestamps. The two ints are written directly through BinaryWriter.
        /// </summary>
        private static void WriteHeader(System.IO.BinaryWriter binaryWriter,
            Guid fileTypeIdentifier,
            Version fileVersion,
            int dataEntityId,
            int dataEntityRevision,
            DateTime oldestDataTimestamp,
            DateTime newestDataTimestamp)
        {
            HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
            HdHelper.SerializeVersion(binaryWriter, fileVersion);
            binaryWriter.Write(dataEntityId);
            binaryWriter.Write(dataEntityRevision);
            HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);
        }
    }
}
