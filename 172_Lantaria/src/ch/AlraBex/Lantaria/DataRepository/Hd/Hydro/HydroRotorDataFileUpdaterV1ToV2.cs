/*
 * Migrates a hydro rotor data file from format 1.0 to 2.0 by copying it into a new stream.
 * TryReadHeader reads the header and WriteHeader writes it back unchanged except for the version,
 * which becomes 2.0. Each row is then copied as a 46-byte chunk and a 40-byte chunk, with twelve
 * new bytes inserted between them: two NaN floats and an int zero. A running position counter,
 * advanced by fixed sizes, decides when the row loop stops.
 */
using ch.AlraBex.Lantaria;
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroRotorDataFileUpdaterV1ToV2 : HdDataRepositoryDataFileUpdater
    {
        private static readonly Version _fromVersion = new Version(1, 0);
        private static readonly Version _toVersion = new Version(2, 0);
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(39365));
        /// <summary>
        /// Old rows are 46 + 40 = 86 bytes. New rows are 46 + 4 + 4 + 4 + 40 = 98 bytes, so a file
        /// with 10 rows grows by 120 bytes after its header.
        /// </summary>
        private static readonly int m_sizeOfPart1 = 46;
        private static readonly int m_sizeOfPart2 = 40;
        private const int HEADER_SIZE_V1 = 48;

        public override bool RequireVariableSizeFile { get; } = true;

        /// <summary>
        /// The base class receives the 1.0 source version, the 2.0 target version and the rotor
        /// content identifier, which tie this updater to one version step of one file kind.
        /// </summary>
        public HydroRotorDataFileUpdaterV1ToV2() : base(_fromVersion, _toVersion, HydroDataRepositoryContentIdentifierProvider.HydroRotorDataRepositoryContentIdentifier)
        {
        }

        protected override bool SetNewFileContentToNewStream(IHdDataRepository dataRepository, string filePath, string variableSizeFilePath, Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile, Stream streamOfVariableSizeDataFileToUpdate, Stream streamContainingTheNewContentOfVariableSizeDataFile)
        {
            if (streamOfFileToUpdate == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(39944));
            }

            if (streamContainingTheNewContentOfFile == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(39877));
            }

            BinaryReader binaryReader = new BinaryReader(streamOfFileToUpdate);
            BinaryWriter binaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);
            long position = 0L;
            // Rewinds to offset 0 so the header is read from the start, wherever the caller left
            // the stream.
            binaryReader.BaseStream.Seek(position, SeekOrigin.Begin);
            long length = streamOfFileToUpdate.Length;
            // The version read from the file is discarded; the output header always carries
            // _toVersion.
            if (!TryReadHeader(binaryReader, out var fileTypeIdentifier, out var _, out var configurationNodeId, out var configurationNodeRevision, out var oldestDataTimestamp, out var newestDataTimestamp))
            {
                _logger.Error(global::StringTable.Get(39913) + filePath + global::StringTable.Get(39822), Array.Empty<object>());
                return false;
            }

            // Counts the V1 header as 48 bytes, the same value as HEADER_SIZE_V1. From here on,
            // position tracks source bytes consumed and is compared against the source length, not
            // against the reader's own position.
            position += 48;
            WriteHeader(binaryWriter, fileTypeIdentifier, _toVersion, configurationNodeId, configurationNodeRevision, oldestDataTimestamp, newestDataTimestamp);
            while (position < length)
            {
                try
                {
                    // Both chunks are read before anything is written for the row, so the new
                    // stream receives part 1, the inserted fields and part 2 in that order.
                    byte[] bytes = binaryReader.ReadBytes(m_sizeOfPart1);
                    position += m_sizeOfPart1;
                    byte[] bytes2 = binaryReader.ReadBytes(m_sizeOfPart2);
                    position += m_sizeOfPart2;
                    binaryWriter.Write(bytes);
                    // V1 rows hold no values for the fields that 2.0 adds here, so NaN, NaN and 0
                    // are written in their place.
                    binaryWriter.Write(float.NaN);
                    binaryWriter.Write(float.NaN);
                    binaryWriter.Write(0);
                    binaryWriter.Write(bytes2);
                }
                catch (Exception e)
                {
                    // Any exception while copying rows is logged and ends the conversion with
                    // false. Rows already written remain in the new stream.
                    _logger.Error(e, null, Array.Empty<object>());
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the fields in the same order that TryReadHeader reads them: Guid, version, two
        /// ints, then the oldest and newest timestamps. The caller passes the configuration node id
        /// and revision as the two ints.
        /// </summary>
        private static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, int dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp)
        {
            HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
            HdHelper.SerializeVersion(binaryWriter, fileVersion);
            binaryWriter.Write(dataEntityId);
            binaryWriter.Write(dataEntityRevision);
            HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);
        }

        /// <summary>
        /// Every out value is assigned first, so all of them are defined on each early return. The
        /// fields are then read in a fixed order. The first failure logs an error and returns
        /// false, which leaves the stream partway through the header.
        /// </summary>
        private static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier, out Version fileVersion, out int configurationNodeId, out int configurationNodeRevision, out DateTime oldestDataTimestamp, out DateTime newestDataTimestamp)
        {
            fileVersion = null;
            configurationNodeId = 0;
            configurationNodeRevision = 0;
            oldestDataTimestamp = default(DateTime);
            newestDataTimestamp = default(DateTime);
            if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
            {
                _logger.Error(global::StringTable.Get(39869), Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
            {
                _logger.Error(global::StringTable.Get(39697), Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
            {
                _logger.Error(global::StringTable.Get(39730), Array.Empty<object>());
                return false;
            }

            // The revision failure logs the same message key as the node id failure.
            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
            {
                _logger.Error(global::StringTable.Get(39730), Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp, false))
            {
                _logger.Error(global::StringTable.Get(39603), Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp, false))
            {
                _logger.Error(global::StringTable.Get(39522), Array.Empty<object>());
                return false;
            }

            return true;
        }
    }
}
