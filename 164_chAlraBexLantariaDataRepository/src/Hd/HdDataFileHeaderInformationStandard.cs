/*
 * Writes and reads the standard data file header in a fixed field order through HdHelper and the
 * BinaryWriter: file type GUID, file version, data entity GUID, entity revision, and the oldest
 * and newest data timestamps. Reading mirrors the write order field by field. It stops at the
 * first field that fails, logs that field, and returns no header. The other header classes build
 * on these two methods by appending their own fields after this block.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataFileHeaderInformationStandard : HdFileHeaderInformation
    {
        /// <summary>
        /// Identifies this header layout; it is a different value from the file type GUID written
        /// into the header itself.
        /// </summary>
        public override Guid HeaderTypeIdentifier { get { return m_typeIdentifier; } }
        public override int HeaderSize { get { return HEADER_SIZE; } }

        /// <summary>
        /// Must equal the bytes written by WriteHeader. The two GUIDs, the Int32 revision and the
        /// two Int64 timestamps take 16 + 16 + 4 + 8 + 8 = 52 bytes, which leaves 8 for the
        /// version.
        /// </summary>
        public const int HEADER_SIZE = 60; // GUID + Version + GUID + Int32 + Int64 + Int64

        private static readonly Guid m_typeIdentifier = new Guid("2B6E36D3-AC8D-65F8-948D-02FCF8793FA9");
        private static readonly Logger _logger = LoggerProvider.GetLogger("Persistance");


        public static void WriteHeader(BinaryWriter binaryWriter, DataHeader header)
        {
            // DataEntityRevision turns a missing base revision into 0, so 0 is what gets written
            // in that case.
            HdDataFileHeaderInformationStandard.WriteHeader(binaryWriter, header.FileTypeIdentifier, header.FileVersion, header.DataEntityId, header.DataEntityRevision, header.OldestDataTimestamp, header.NewestDataTimestamp);
        }

        public static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, Guid dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp)
        {
            HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
            HdHelper.SerializeVersion(binaryWriter, fileVersion);
            HdHelper.SerializeGuid(binaryWriter, dataEntityId);
            // BinaryWriter.Write(int) writes 4 bytes in little-endian order.
            binaryWriter.Write(dataEntityRevision);
            HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);
            _logger.Debug("Entering {@fileTypeIdentifier} {@fileVersion} {@dataEntityId} {@oldestDataTimestamp} {@newestDataTimestamp}", fileTypeIdentifier, fileVersion, dataEntityId, oldestDataTimestamp, newestDataTimestamp);
        }

        public static bool TryReadHeader(BinaryReader binaryReader, out DataHeader header)
        {
            header = null;
            // On any failure the reader's position is not restored, so the stream is left partway
            // through the header.
            if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid fileTypeIdentifier))
            {
                _logger.Error("Failed to deserialize filetype");
                return false;
            }

            if (!HdHelper.TryDeserializeVersion(binaryReader, out Version version))
            {
                _logger.Error("Failed to deserialize version");
                return false;
            }

            if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid dataEntityId))
            {
                _logger.Error("Failed to deserialize dataEntityId");
                return false;
            }

            if (!HdHelper.TryDeserializeInt(binaryReader, out int dataEntityRevision))
            {
                _logger.Error("Failed to deserialize dataEntityId");
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out DateTime oldestDataTimestamp, false))
            {
                _logger.Error("Failed to deserialize OldestDataTimestamp");
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out DateTime newestDataTimestamp, false))
            {
                _logger.Error("Failed to deserialize NewestDataTimestamp");
                return false;
            }

            _logger.Debug("Received deserialized {@fileTypeIdentifier} {@fileVersion} {@dataEntityId} {@dataEntityRevision} {@oldestDataTimestamp} {@newestDataTimestamp}", fileTypeIdentifier, version, dataEntityId, dataEntityRevision, oldestDataTimestamp, newestDataTimestamp);

            // The revision read here becomes the base Revision, which DataEntityRevision later
            // returns.
            header = new DataHeader(fileTypeIdentifier, version, dataEntityId, dataEntityRevision, oldestDataTimestamp, newestDataTimestamp);

            return true;
        }
    }
}
