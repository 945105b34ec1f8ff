/*
 * Rewrites a fixed-row HD data file into a new stream, inserting three extra header values after
 * the existing header and copying the rows unchanged. SetNewFileContentToNewStream rewinds the
 * source and parses the old header with TryReadHeader. It then writes the header back through
 * WriteHeader with the target version substituted and the new fields appended. Finally it copies
 * the body in chunks of the row size given to the constructor. Derived classes fix the versions,
 * content identifier and row size. The header must be read before any row is copied, because
 * reading and writing both advance through their streams in step.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class AddDataFormatHeaderInformationUpdaterBase : HdDataRepositoryDataFileUpdater
    {
        /// <summary>
        /// Byte length counted for the existing header; it is added to offset after parsing so that
        /// the copy loop compares only body bytes against the file length.
        /// </summary>
        private const int HEADER_SIZE_BEFORE = 48;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AddDataFormatHeaderInformationUpdaterBase));

        /// <summary>
        /// Bytes per data row, set once by the constructor; each loop pass reads and writes exactly
        /// this many.
        /// </summary>
        private readonly int _rowSize;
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

            var fileLength = streamOfFileToUpdate.Length;
            var binaryReader = new BinaryReader(streamOfFileToUpdate);
            var binaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);
            var offset = 0L;

            // Rewind so the header parse starts at byte zero even if the caller left the stream
            // positioned elsewhere.
            binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

            if (!TryReadHeader(binaryReader, out var fileTypeGuid, out var version, out var entityId, out var entityRevision, out var oldestDataTimestamp, out var newestDataTimestamp))
            {
                _logger.Error($"Can't read header of {filePath}. Aborting", Array.Empty<object>());
                return false;
            }

            offset += HEADER_SIZE_BEFORE;

            // The header is written with ToVersion rather than the version just read, so the
            // output declares the target format; the read version is not used.
            WriteHeader(binaryWriter, fileTypeGuid, ToVersion, entityId, entityRevision, oldestDataTimestamp, newestDataTimestamp);

            // Copies one row per pass until offset reaches the source length. Example: with the
            // 48-byte header, a row size of 12 and a 72-byte file, the loop runs twice. If fewer
            // bytes than a row remain, ReadBytes returns a shorter array and the full-length Write
            // throws; the catch logs this and returns false.
            while (offset < fileLength)
            {
                try
                {
                    var bytes = binaryReader.ReadBytes(_rowSize);
                    offset += _rowSize;
                    binaryWriter.Write(bytes, 0, _rowSize);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, null, Array.Empty<object>());
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the header fields in file order and stops at the first field that cannot be
        /// deserialized. Out values not yet reached keep the defaults assigned at the top.
        /// </summary>
        internal static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier, out Version fileVersion, out int configurationNodeId, out int configurationNodeRevision, out DateTime oldestDataTimestamp, out DateTime newestDataTimestamp)
        {
            fileVersion = null;
            configurationNodeId = 0;
            configurationNodeRevision = 0;
            oldestDataTimestamp = default;
            newestDataTimestamp = default;

            if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
            {
                _logger.Error($"Can't read the file type identifier. Aborting", Array.Empty<object>());
                return false;
            }
            if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
            {
                _logger.Error($"Can't read the version. Aborting", Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
            {
                _logger.Error($"Can't read the Configuration node ID. Aborting", Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
            {
                _logger.Error($"Can't read the Configuration node ID. Aborting", Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp, false))
            {
                _logger.Error($"Can't read the oldest timestamp. Aborting", Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp, false))
            {
                _logger.Error($"Can't read the most recent timestamp. Aborting", Array.Empty<object>());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the header fields in the same order TryReadHeader reads them, then appends the
        /// format byte and the two range floats, which makes the output header longer than the
        /// input one.
        /// </summary>
        private static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, int dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp)
        {
            HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
            HdHelper.SerializeVersion(binaryWriter, fileVersion);
            binaryWriter.Write(dataEntityId);
            binaryWriter.Write(dataEntityRevision);

            HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);

            // And this is the only reason to create this class, statistics needs a format to interpret the value and a min and max for the scale that we never had before
            binaryWriter.Write((byte)0); // dataFormat = Float;
            binaryWriter.Write(float.NaN); // DataRangeMinimum = NaN;
            binaryWriter.Write(float.NaN); // DataRangeMaximum = NaN;
        }

        protected AddDataFormatHeaderInformationUpdaterBase(Version fromVersion, Version toVersion, DataRepositoryContentIdentifier contentIdentifier, int rowSize) : base(fromVersion, toVersion, contentIdentifier)
        {
            _rowSize = rowSize;
        }
    }
}
