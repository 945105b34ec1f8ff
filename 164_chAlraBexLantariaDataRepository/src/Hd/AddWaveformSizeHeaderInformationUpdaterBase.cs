/*
 * Upgrades a fixed-row HD data file by re-emitting its header with a waveform point count appended
 * and copying the data rows unchanged. SetNewFileContentToNewStream parses the header, which
 * already carries the data format and value range. It looks up the point count for the file's
 * entity in a per-revision table, writes the extended header with the target version, then copies
 * the body in row-size chunks. Point counts come from the abstract GetNumberOfPointsPerDataEntity.
 * Results are cached in a dictionary shared across calls, so the method runs at most once per
 * revision for each updater instance. A file is rejected if its revision is not among the
 * repository's configuration revisions, or if its entity is missing from that revision's table.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class AddWaveformSizeHeaderInformationUpdaterBase : HdDataRepositoryDataFileUpdater
    {
        /// <summary>
        /// Byte length counted for the existing header; it is added to offset after parsing so the
        /// loop tracks only body bytes.
        /// </summary>
        private const int HEADER_SIZE_BEFORE = 57;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AddWaveformSizeHeaderInformationUpdaterBase));
        private readonly int _rowSize;
        /// <summary>
        /// Implemented by subclasses to map each data entity id to its waveform point count for the
        /// given configuration revision.
        /// </summary>
        protected abstract Dictionary<int, int> GetNumberOfPointsPerDataEntity(IHdDataRepository dataRepository, int configurationRevision);

        /// <summary>
        /// Cache keyed by configuration revision, holding the entity-to-point-count map for that
        /// revision. SetNewFileContentToNewStream fills it lazily and never clears it, so later
        /// files of the same revision reuse the first lookup.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, int>> _waveformPointCountByDataEntityIdByConfigurationId = new Dictionary<int, Dictionary<int, int>>();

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

            binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

            if (!TryReadHeader(binaryReader, out var fileTypeGuid, out var version, out var entityId, out var entityRevision, out var oldestDataTimestamp, out var newestDataTimestamp, out var dataFormat, out var rangeMin, out var rangeMax))
            {
                _logger.Error($"Can't read header of {filePath}. Aborting", Array.Empty<object>());
                return false;
            }

            offset += HEADER_SIZE_BEFORE;

            // The revision is checked against the repository and the subclass queried only on a
            // cache miss; the new map is stored under the revision before use. Example: three
            // files of revision 5 cause one GetNumberOfPointsPerDataEntity call.
            if (!_waveformPointCountByDataEntityIdByConfigurationId.TryGetValue(entityRevision, out var waveformsPointCountByDataEntityId))
            {
                // An unknown revision is rejected before the subclass is asked for it, and nothing
                // is cached for it.
                if (!HdPackageHelper.GetConfigurationsRevision(dataRepository).Contains(entityRevision))
                {
                    _logger.Error("Can't find revision {0}, will not be able to add the waveform points number Header information on file {1}. Aborting", new object[] { entityRevision, filePath });
                    return false;
                }

                var waveformPointCountByDataEntityId = GetNumberOfPointsPerDataEntity(dataRepository, entityRevision);
                waveformsPointCountByDataEntityId = waveformPointCountByDataEntityId;
                _waveformPointCountByDataEntityIdByConfigurationId.Add(entityRevision, waveformPointCountByDataEntityId);
            }

            // The header's entity id must appear in the revision's map; otherwise there is no
            // point count to write and the method returns false without writing any rows.
            if (!waveformsPointCountByDataEntityId.TryGetValue(entityId, out var waveformPointCount))
            {
                _logger.Error("Revision {0} doesn't exist for ConfigurationId {1}, will not be able to add the waveform points number Header information on file {2}. Aborting", new object[] { entityId, entityRevision, filePath });
                return false;
            }

            // Data format and range are carried over as read, the version is replaced by
            // ToVersion, and the point count is appended.
            WriteHeader(binaryWriter, fileTypeGuid, ToVersion, entityId, entityRevision, oldestDataTimestamp, newestDataTimestamp, dataFormat, rangeMin, rangeMax, waveformPointCount);

            // One row-size read and write per pass until offset reaches the source length. A short
            // final read makes the fixed-length Write throw, which is logged and turned into
            // false.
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
        /// Parses the header field by field in file order and stops at the first failure. Fields
        /// after the failure keep the placeholders assigned at the top: Float as the format and
        /// zero for both range bounds.
        /// </summary>
        internal static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier, out Version fileVersion, out int configurationNodeId, out int configurationNodeRevision, out DateTime oldestDataTimestamp, out DateTime newestDataTimestamp, out HdDataFormat dataFormat, out float rangeMin, out float rangeMax)
        {
            fileVersion = null;
            configurationNodeId = 0;
            configurationNodeRevision = 0;
            oldestDataTimestamp = default;
            newestDataTimestamp = default;
            dataFormat = HdDataFormat.Float;
            rangeMin = 0;
            rangeMax = 0;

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

            // The format is stored as a single byte and converted to HdDataFormat by the helper.
            if (!HdHelper.TryDeserializeEnumFromByte<HdDataFormat>(binaryReader, out dataFormat))
            {
                _logger.Error($"Can't read the data format. Aborting", Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeFloat(binaryReader, out rangeMin))
            {
                _logger.Error($"Can't read the data range min. Aborting", Array.Empty<object>());
                return false;
            }

            if (!HdHelper.TryDeserializeFloat(binaryReader, out rangeMax))
            {
                _logger.Error($"Can't read the data range max. Aborting", Array.Empty<object>());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Emits the fields in the order TryReadHeader consumes them, followed by the point count
        /// written as a four-byte int.
        /// </summary>
        private static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, int dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp, HdDataFormat dataFormat, float rangeMin, float rangeMax, int waveformPointCount)
        {
            HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
            HdHelper.SerializeVersion(binaryWriter, fileVersion);
            binaryWriter.Write(dataEntityId);
            binaryWriter.Write(dataEntityRevision);
            HdHelper.SerializeDateTime(binaryWriter, oldestDataTimestamp);
            HdHelper.SerializeDateTime(binaryWriter, newestDataTimestamp);

            binaryWriter.Write((byte)dataFormat);
            binaryWriter.Write(rangeMin);
            binaryWriter.Write(rangeMax);
            binaryWriter.Write(waveformPointCount);
        }

        protected AddWaveformSizeHeaderInformationUpdaterBase(Version fromVersion, Version toVersion, DataRepositoryContentIdentifier contentIdentifier, int rowSize) : base(fromVersion, toVersion, contentIdentifier)
        {
            _rowSize = rowSize;
        }
    }
}
