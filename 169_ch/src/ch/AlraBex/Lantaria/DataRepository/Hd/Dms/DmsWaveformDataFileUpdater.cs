/*
 * Converts DMS waveform data files from the 1.0 layout to 2.0. It reads the 1.0 header and writes
 * it back to the new stream with version 2.0. It then steps through the file in fixed 97-byte
 * rows. For each row, it keeps the first 73-byte block and drops the next 8 bytes. It then loads
 * the row's sample array from the variable-size file using the offset in the last block. The
 * array's minimum and maximum, each with a computed time, are inserted before the last 16-byte
 * block is appended. A header, sample or row read failure stops the conversion and returns false.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.DataRepository.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary> The DMS data repository panel data update from version 1.0 to version 2.0 </summary>
    /// <remarks> Requires an Utc data time kind. </remarks>
    internal class DmsWaveformDataFileUpdater : HdDataRepositoryDataFileUpdater
    {
        #region property

        /// <summary>
        /// True because each row's sample array is read from the variable-size file to compute the
        /// new minimum and maximum fields.
        /// </summary>
        public override bool RequireVariableSizeFile { get; } = true;
        #endregion

        #region fields
        /// <summary>
        /// Bytes counted for the 1.0 header. The loop position advances by this constant, not by
        /// what TryReadHeader actually consumed.
        /// </summary>
        private const int HEADER_SIZE_V1 = 48;

        private static readonly Version _fromVersion = new Version(1, 0);
        private static readonly Version _toVersion = new Version(2, 0);

        private static readonly Logger _logger = LoggerProvider.GetLogger(LocalizedStrings.DmsWaveformDataFileUpdater);

        /// <summary>
        /// The three blocks of a 1.0 row add up to 73 + 8 + 16 = 97 bytes.
        /// </summary>
        public static readonly int SizeOfPart1 = 73;
        public static readonly int SizeOfPart2 = 8;
        public static readonly int SizeOfPart3 = 16;
        #endregion

        public DmsWaveformDataFileUpdater()
          : base(_fromVersion, _toVersion, DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier)
        {
        }
        protected override bool SetNewFileContentToNewStream(IHdDataRepository dataRepository, string filePath, string variableSizeFilePath, Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile, Stream streamOfVariableSizeDataFileToUpdate, Stream streamContainingTheNewContentOfVariableSizeDataFile)
        {
            if (streamOfFileToUpdate == null)
            {
                throw new ArgumentNullException(nameof(streamOfFileToUpdate));
            }

            if (streamContainingTheNewContentOfFile == null)
            {
                throw new ArgumentNullException(nameof(streamContainingTheNewContentOfFile));
            }

            if (streamOfVariableSizeDataFileToUpdate == null)
            {
                throw new ArgumentNullException(nameof(streamOfVariableSizeDataFileToUpdate));
            }

            // The length is captured once, before reading, and bounds the row loop.
            long streamLength = streamOfFileToUpdate.Length;

            var binaryReader = new BinaryReader(streamOfFileToUpdate);
            var binaryVariableSizeDataReader = new BinaryReader(streamOfVariableSizeDataFileToUpdate);

            var binaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);

            // Counts consumed bytes independently of the reader: the header constant plus 97 per
            // row. The loop stops on this count, not on the reader's position.
            long currentPosition = 0;

            binaryReader.BaseStream.Seek(currentPosition, SeekOrigin.Begin);


            // A header read failure is logged with the file path, and nothing beyond what was
            // already written goes to the new stream.
            if (TryReadHeader(
                binaryReader,
                out Guid fileTypeIdentifier,
                out Version fileVersion,
                out int configurationNodeId,
                out int configurationNodeRevision,
                out DateTime oldestDataTimestamp,
                out DateTime newestDataTimestamp) == false)
            {
                _logger.Error(LocalizedStrings.FailureDataRepository + filePath + LocalizedStrings.CouldNotUpdate);
                return false; // header is not valid
            }
            currentPosition += HEADER_SIZE_V1;

            // The header goes out in the same field order it was read, with only the version
            // replaced by 2.0.
            WriteHeader(
                binaryWriter,
                fileTypeIdentifier,
                _toVersion,
                configurationNodeId,
                configurationNodeRevision,
                oldestDataTimestamp,
                newestDataTimestamp);

            long rowSize = SizeOfPart1 + SizeOfPart2 + SizeOfPart3;

            // The loop stops once the counted position reaches the length. A truncated final row
            // leaves the third block shorter than 16 bytes, so BitConverter throws and the catch
            // below returns false.
            while (currentPosition < streamLength)
            {
                try
                {
                    // 1 retrieve data the new file must look like
                    byte[] firstReadBytes = binaryReader.ReadBytes(SizeOfPart1);
                    binaryReader.ReadBytes(SizeOfPart2); // second part not added
                    byte[] thirdReadBytes = binaryReader.ReadBytes(SizeOfPart3);

                    currentPosition += rowSize;

                    //Timestamp, IsPrimary, DataFlags, OverloadValue, DirtyCount, IncompleteCount, Samplingmode, AcqRangeGain, IsFilterBandwidthValid, FilterBandwidth, HasSpeed, TimeDiffToMidnight= from 1st block
                    DateTime timeStamp = new DateTime(BitConverter.ToInt64(firstReadBytes, 0), DateTimeKind.Utc);
                    float overloadValue = BitConverter.ToSingle(firstReadBytes, 12);
                    long endDeltaTimeTicks = BitConverter.ToInt64(firstReadBytes, 37);
                    // variable size data pointer from 3rd block
                    long variableSizeDataPointer = BitConverter.ToInt64(thirdReadBytes, 8);

                    // 2 Get values in variable data file
                    if (!TryParseVariableSizeDataRowFromVersion1(binaryVariableSizeDataReader, variableSizeDataPointer, out float[] tempValue))
                    {
                        return false;
                    }

                    // Finds the smallest and largest sample together with their indexes; the
                    // indexes are used to place each value in time.
                    LantariaMath.GetMinMaxValuesWithIndexes(tempValue,
                                                       out float minimumAmplitudeValue,
                                                       out int indexOfMinimumAmplitudeValue,
                                                       out float maximumAmplitudeValue,
                                                       out int indexOfMaximumAmplitudeValue);

                    // Time between samples is derived from the overload value. For example, an
                    // overload value of 1000 gives 1 / 2560 ≈ 0.000390625.
                    float stepValue = 1 / (overloadValue * 2.56f);

                    TimeSpan endDeltaTimeTimeSpan = TimeSpan.FromTicks(endDeltaTimeTicks);

                    DateTime timeOfMinimumAmplitudeValue = ComputeWaveformTimeValue(timeStamp, endDeltaTimeTimeSpan, tempValue.Length, indexOfMinimumAmplitudeValue, stepValue);
                    DateTime timeOfMaximumAmplitudeValue = ComputeWaveformTimeValue(timeStamp, endDeltaTimeTimeSpan, tempValue.Length, indexOfMaximumAmplitudeValue, stepValue);

                    // 3 write data
                    binaryWriter.Write(firstReadBytes);
                    binaryWriter.Write(minimumAmplitudeValue);
                    HdHelper.SerializeDateTime(binaryWriter, timeOfMinimumAmplitudeValue);
                    binaryWriter.Write(maximumAmplitudeValue);
                    HdHelper.SerializeDateTime(binaryWriter, timeOfMaximumAmplitudeValue);
                    binaryWriter.Write(thirdReadBytes);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                    return false;
                }
            }

            return false;
        }
        /// <summary>
        /// The outputs are preset so every early return leaves them defined. The fields are read in
        /// the same order that WriteHeader writes them, and reading stops at the first one that
        /// fails.
        /// </summary>
        internal static bool TryReadHeader(
          BinaryReader binaryReader,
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
            oldestDataTimestamp = new DateTime();
            newestDataTimestamp = new DateTime();
           
            if (HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier) == false)
            {
                _logger.Error(LocalizedStrings.CannotReadFileTypeIdentifier);
                return false;
            }

            if (HdHelper.TryDeserializeVersion(binaryReader, out fileVersion) == false)
            {
                _logger.Error(LocalizedStrings.CannotReadVersion);
                return false;
            }

            if (HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId) == false)
            {
                _logger.Error(LocalizedStrings.ConfigurationNodeIdCouldNotBeRead);
                return false;
            }

            if (HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision) == false)
            {
                _logger.Error(LocalizedStrings.ConfigurationNodeIdCouldNotBeRead);
                return false;
            }

            if (HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp, false) == false)
            {
                _logger.Error("Unable to read OldestDataTimeStamp from stream.");
                return false;
            }

            if (HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp, false) == false)
            {
                _logger.Error("Unable to read NewestDataTimeStamp from stream.");
                return false;
            }

            return true;
        }

        /// <summary> Tries reload variable size data row. </summary>
        /// <remarks> Requires an Utc data time kind. </remarks>
        /// <param name="binaryReader"> The binary reader. </param>
        /// <param name="value"> [out] The value. </param>
        /// <returns> True if it succeeds, false if it fails. </returns>
        private static bool TryParseVariableSizeDataRowFromVersion1(BinaryReader binaryReader,
                                                                    long positionInVariableSizeDataStream,
                                                                    out float[] value)
        {
            // Moves the stream to the row's stored offset before reading, so the position left
            // over from the previous row does not matter.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

            return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out value);
        }



        /// <summary>
        /// Dates a sample backwards from the last one: the last index lands at timestamp −
        /// endDeltaTime, and each earlier index is one more step earlier. The step count is
        /// converted from the reference unit to microseconds and multiplied by 10, because a
        /// TimeSpan tick is 100 ns. For example, with 4 points, index 1 is 2 steps before the last
        /// point.
        /// </summary>
        private static DateTime ComputeWaveformTimeValue(DateTime timestamp, TimeSpan endDeltaTime, int pointCount, int indexOfPoint, float step)
        {
            return timestamp.Add(-endDeltaTime).Add(-TimeSpan.FromTicks((long)SystemUnitsProvider.Units.Microsecond.ConvertFromReference((pointCount - indexOfPoint - 1) * step) * 10L));
        }
        /// <summary>
        /// Writes the header fields in the order TryReadHeader expects them back.
        /// </summary>
        private static void WriteHeader(BinaryWriter binaryWriter,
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
