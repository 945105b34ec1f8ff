/*
 * Migrates a version 1.0 layer rotor file to version 2.0 by copying it into a new stream. It reads
 * the header and writes it again with the target version. It then copies every row as raw bytes,
 * inserting 12 new bytes into the middle of each. Fields are never parsed, so only each row's
 * split point and total size matter. The constructor hands the from-version, to-version and
 * content identifier to the base HdDataRepositoryDataFileUpdater.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroLayerRotorDataFileUpdaterV1ToV2 : HdDataRepositoryDataFileUpdater
    {
        private static readonly Version _fromVersion = new Version(1, 0);
        private static readonly Version _toVersion = new Version(2, 0);
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(36078));
        /// <summary>
        /// A version 1.0 row is split at byte 38. The first 38 bytes are copied, 12 new bytes are
        /// inserted, then the remaining 32 are copied, so each 70-byte row becomes 82 bytes.
        /// </summary>
        private static readonly int _sizeOfPart1 = 38;
        private static readonly int _sizeOfPart2 = 32;
        /// <summary>
        /// Header size in version 1.0; row copying begins right after these 48 bytes.
        /// </summary>
        private const int HEADER_SIZE_V1 = 48;
        public override bool RequireVariableSizeFile { get; } = true;

        public HydroLayerRotorDataFileUpdaterV1ToV2()
          : base(HydroLayerRotorDataFileUpdaterV1ToV2._fromVersion, HydroLayerRotorDataFileUpdaterV1ToV2._toVersion, DataRepository.Hydro.HydroDataRepositoryContentIdentifierProvider.HydroLayerRotorDataRepositoryContentIdentifier)
        {
        }

        protected override bool SetNewFileContentToNewStream(IHdDataRepository dataRepository, string filePath, string variableSizeFilePath, Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile, Stream streamOfVariableSizeDataFileToUpdate, Stream streamContainingTheNewContentOfVariableSizeDataFile)
        {
            if (streamOfFileToUpdate == null)
                throw new ArgumentNullException(StringTable.Get(38596));
            if (streamContainingTheNewContentOfFile == null)
                throw new ArgumentNullException(StringTable.Get(36443));
            // Neither the reader nor the writer is disposed here, so both streams stay open for
            // the caller.
            BinaryReader binaryReader = new BinaryReader(streamOfFileToUpdate);
            BinaryWriter binaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);
            long position1 = 0;
            binaryReader.BaseStream.Seek(position1, SeekOrigin.Begin);
            long length = streamOfFileToUpdate.Length;
            Guid fileTypeIdentifier;
            Version fileVersion;
            int configurationNodeId;
            int configurationNodeRevision;
            DateTime oldestDataTimestamp;
            DateTime newestDataTimestamp;
            // The version read from the header is not compared with 1.0. The header is accepted as
            // long as every field deserializes.
            if (!HydroLayerRotorDataFileUpdaterV1ToV2.TryReadHeader(binaryReader, out fileTypeIdentifier, out fileVersion, out configurationNodeId, out configurationNodeRevision, out oldestDataTimestamp, out newestDataTimestamp))
            {
                HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36396) + filePath + StringTable.Get(36309));
                return false;
            }
            // position2 counts the bytes consumed from the old file, starting after the 48-byte
            // header, and is used only to decide when the copy loop ends.
            long position2 = position1 + 48L;
            HydroLayerRotorDataFileUpdaterV1ToV2.WriteHeader(binaryWriter, fileTypeIdentifier, HydroLayerRotorDataFileUpdaterV1ToV2._toVersion, configurationNodeId, configurationNodeRevision, oldestDataTimestamp, newestDataTimestamp);
            // Each pass consumes 70 bytes. For a file of 48 + 3 × 70 = 258 bytes, the loop runs
            // three times and stops when position2 reaches 258.
            while (position2 < length)
            {
                try
                {
                    byte[] buffer1 = binaryReader.ReadBytes(HydroLayerRotorDataFileUpdaterV1ToV2._sizeOfPart1);
                    position2 += _sizeOfPart1;
                    byte[] buffer2 = binaryReader.ReadBytes(HydroLayerRotorDataFileUpdaterV1ToV2._sizeOfPart2);
                    position2 += _sizeOfPart2;
                    binaryWriter.Write(buffer1);
                    // The inserted block is two NaN floats followed by a zero int, 12 bytes in
                    // all.
                    binaryWriter.Write(float.NaN);
                    binaryWriter.Write(float.NaN);
                    binaryWriter.Write(0);
                    binaryWriter.Write(buffer2);
                }
                catch (Exception ex)
                {
                    HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(ex, null);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the header fields in the same order TryReadHeader reads them. The caller passes
        /// the target version here, not the version that was read.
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
        /// Reads the header field by field and stops at the first failure, logging which field
        /// failed. Every out value is given a default first, so the early returns still assign them
        /// all. The two int reads log the same message.
        /// </summary>
        private static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier, out Version fileVersion, out int configurationNodeId, out int configurationNodeRevision, out DateTime oldestDataTimestamp, out DateTime newestDataTimestamp)
        {
            fileVersion = null;
            configurationNodeId = 0;
            configurationNodeRevision = 0;
            oldestDataTimestamp = new DateTime();
            newestDataTimestamp = new DateTime();
            if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
            {
                HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36311));
                return false;
            }
            if (!HdHelper.TryDeserializeVersion(binaryReader, out fileVersion))
            {
                HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36280));
                return false;
            }
            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeId))
            {
                HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36189));
                return false;
            }
            if (!HdHelper.TryDeserializeInt(binaryReader, out configurationNodeRevision))
            {
                HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36189));
                return false;
            }
            if (!HdHelper.TryDeserializeDateTime(binaryReader, out oldestDataTimestamp))
            {
                HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36108));
                return false;
            }
            if (HdHelper.TryDeserializeDateTime(binaryReader, out newestDataTimestamp))
                return true;
            HydroLayerRotorDataFileUpdaterV1ToV2._logger.Error(StringTable.Get(36159));
            return false;
        }
    }
}
