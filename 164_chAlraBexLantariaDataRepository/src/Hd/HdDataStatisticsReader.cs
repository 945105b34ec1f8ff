/*
 * Finds the span of timestamps actually stored in HD statistic files, either for every entity of a
 * file type or for a caller-supplied set of file mappings. Both TryGetDataTimeRange overloads
 * start from an inverted sentinel range. Each passes every entity's mappings to
 * UpdateTimeRangeWithFilesMapping. That method opens one reader over the newest file version,
 * constrained to the most recent item, and one over the oldest version, constrained to the first
 * item. Each timestamp read widens the shared range through UpdateTimeRange.
 * TryCreateDataFileReader builds the readers: it picks the package access and file definition that
 * match the entity and creates the reader with a new file lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;


namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// HD file access for statistic data reads,
    /// implementation of <see cref="IHdDataStatisticsReader"/>
    /// </summary>
    public abstract class HdDataStatisticsReader : IHdDataStatisticsReader, IDisposable
    {
        /// <summary>
        /// Searched by package to find the access that can create a reader for an entity.
        /// </summary>
        private readonly IEnumerable<IHdPackageAccess> _packageAccesses;
        private readonly IFilesLocker<DataLockIdentifier> _filesLocker;
        private readonly IFilesArchive _filesArchive;
        private readonly IHdDataFilesMapping _dataFilesMapping;
        private readonly DataEntityCacheGroup _dataEntityCacheGroup;

        protected HdDataStatisticsReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesLocker<DataLockIdentifier> filesLocker, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup)
        {
            _packageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
            _filesLocker = filesLocker ?? throw new ArgumentNullException(nameof(filesLocker));
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _dataFilesMapping = dataFilesMapping ?? throw new ArgumentNullException(nameof(dataFilesMapping));
            _dataEntityCacheGroup = dataEntityCacheGroup ?? throw new ArgumentNullException(nameof(dataEntityCacheGroup));
        }

        /// <inheritdoc />
        /// <remarks>
        /// The full implementation only considers the HD data. It assumes that there is no hole between DB data and HD,
        /// and the overlap between both types is dealt with in a higher level
        /// </remarks>
        public bool TryGetDataTimeRange(Guid fileTypeIdentifier, TimeRange inputTimeRange, out TimeRange availableDataTimeRange)
        {
            // Min starts at MaxValue and Max at MinValue, so the first timestamp found replaces
            // both; if nothing is found the sentinels remain and the method returns false.
            availableDataTimeRange = new TimeRange(DateTime.MaxValue, DateTime.MinValue);

            // Get all the files for this statistic type
            if (_dataFilesMapping.TryGetFilesMappingsByFileType(fileTypeIdentifier, out IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> result))
            {
                // Each entry pairs an entity identifier with its file mappings, and every entry
                // may widen the same range.
                foreach (var filesMapping in result)
                {
                    UpdateTimeRangeWithFilesMapping(inputTimeRange, availableDataTimeRange, filesMapping);
                }
            }

            // True only when both bounds have left their sentinels, meaning at least one timestamp
            // was read from some entity.
            return availableDataTimeRange.Min != DateTime.MaxValue && availableDataTimeRange.Max != DateTime.MinValue;
        }

        /// <summary>
        /// Same search as the other overload, but over mappings the caller already holds, so no
        /// lookup by file type is done.
        /// </summary>
        public bool TryGetDataTimeRange(IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingsByEntityIdentifier, TimeRange inputTimeRange, out TimeRange availableDataTimeRange)
        {
            availableDataTimeRange = new TimeRange(DateTime.MaxValue, DateTime.MinValue);

            foreach (var filesMapping in filesMappingsByEntityIdentifier)
            {
                UpdateTimeRangeWithFilesMapping(inputTimeRange, availableDataTimeRange, filesMapping);
            }

            return availableDataTimeRange.Min != DateTime.MaxValue && availableDataTimeRange.Max != DateTime.MinValue;
        }

        /// <summary>
        /// Holds no resources of its own; each reader is disposed where it is created.
        /// </summary>
        public void Dispose()
        {
        }
        
        /// <summary>
        /// Entities with no mappings are skipped, which also keeps Max and Min over FileVersion
        /// from throwing on an empty sequence. The entity must also resolve in the active
        /// configuration; otherwise its files are ignored.
        /// </summary>
        private void UpdateTimeRangeWithFilesMapping(TimeRange inputTimeRange, TimeRange availableDataTimeRange, KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>> filesMappingAndDataEntityIdentifier)
        {
            if (!filesMappingAndDataEntityIdentifier.Value.Any())
            {
                return;
            }

            // Both constraints ask for a single item: the most recent one and the oldest one.
            var constraintLast = new MostRecentConstraint(1);
            var constraintFirst = new OldestConstraint(1, false);

            if (_dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(filesMappingAndDataEntityIdentifier.Key.DataEntityId, out var dataEntity, out _) &&
                HdHelper.TryIntersectTimeRanges(inputTimeRange, inputTimeRange, out var timeRangeToUse))
            {
                // We take the mapping file with the highest version, to apply the constraint on the timestamp of the most recent piece of data in this file
                {
                    // Then create a file reader from the files mappings with the highest version, and apply on it the constraint of the most recent timestamp
                    IHdDataFilesReader dataFileReader = null;
                    try
                    {
                        // Only mappings of the highest file version are handed to the reader for
                        // the most-recent query.
                        var maxFileVersion = filesMappingAndDataEntityIdentifier.Value.Max(fm => fm.FileVersion);

                        if (TryCreateDataFileReader(filesMappingAndDataEntityIdentifier.Value.Where(fm => fm.FileVersion == maxFileVersion), dataEntity, maxFileVersion, _dataEntityCacheGroup, _filesLocker.CreateLock(new DataLockIdentifier(dataEntity.Identifier.Id)), timeRangeToUse, out dataFileReader, constraintLast))
                        {

                            // Only the timestamp of the read result is used.
                            var item = dataFileReader.TryRead(out var resultOfRead);

                            if (item)
                            {
                                UpdateTimeRange(availableDataTimeRange, resultOfRead.TimeStamp);
                            }
                        }
                    }
                    finally
                    {
                        // Disposed in finally so the reader is released even if reading throws;
                        // the reader is still null if creation failed or threw.
                        dataFileReader?.Dispose();
                    }
                }

                // Repeat again with a constraint on the timestamp of the first piece of data of the oldest version
                {
                    IHdDataFilesReader dataFileReader = null;
                    try
                    {
                        // The first-item query reads only mappings of the lowest file version.
                        // When all mappings share one version, both passes open the same files.
                        var minFileVersion = filesMappingAndDataEntityIdentifier.Value.Min(fm => fm.FileVersion);

                        if (TryCreateDataFileReader(filesMappingAndDataEntityIdentifier.Value.Where(fm => fm.FileVersion == minFileVersion), dataEntity, minFileVersion, _dataEntityCacheGroup, _filesLocker.CreateLock(new DataLockIdentifier(dataEntity.Identifier.Id)), timeRangeToUse, out dataFileReader, constraintFirst))
                        {

                            var item = dataFileReader.TryRead(out var resultOfRead);

                            if (item)
                            {
                                UpdateTimeRange(availableDataTimeRange, resultOfRead.TimeStamp);
                            }
                        }
                    }
                    finally
                    {
                        dataFileReader?.Dispose();
                    }

                }
            }
        }

        /// <summary>
        /// Requires a non-empty set of mappings that share one file type, and throws
        /// ArgumentException otherwise. Returns false with a null reader when no package access
        /// matches the entity's package, the package has no definitions for its data type, or no
        /// definition supports the entity. SingleOrDefault throws if more than one definition
        /// supports it.
        /// </summary>
        private bool TryCreateDataFileReader(IEnumerable<IHdFileMapping> fileMappings, IDataEntity dataEntity, Version fileVersion, DataEntityCacheGroup dataEntityCacheGroup, IFilesLock filesLock, TimeRange timeRanges, out IHdDataFilesReader dataFileReader, params IDataFilterConstraint[] filterConstraints)
        {
            if (!fileMappings.Any())
            {
                throw new ArgumentException($"{nameof(fileMappings)} shouldn't be empty", nameof(fileMappings));
            }

            var fileTypeIdentifier = fileMappings.First().FileTypeIdentifier;
            if (fileMappings.Any(m => !Equals(m.FileTypeIdentifier, fileTypeIdentifier)))
            {
                throw new ArgumentException($"All mapping's FileTypeIdentifier should be the same", nameof(fileMappings));
            }

            var packageAccess = _packageAccesses.FirstOrDefault(a => a.Package.Equals(dataEntity.Package));

            if (packageAccess != null &&
                packageAccess.AvailableDataFilesDefinitionByDataType.TryGetValue(dataEntity.DataType, out var dataFileDefinitions))
            {
                var dataFileDefinition = dataFileDefinitions.SingleOrDefault(d => d.IsSupported(dataEntity));

                if (dataFileDefinition != null)
                {
                    // The reader is built for the requested file version using that version's
                    // header information, a single time range and memory-stream archive mode, with
                    // the supplied constraints limiting what TryRead returns.
                    dataFileReader = packageAccess
                        .CreateReader(dataFileDefinition.FileContentIdentifier.Identifier,
                        dataEntity.DataType,
                        fileVersion,
                        fileMappings,
                        _filesArchive,
                        filesLock,
                        dataFileDefinition.VersionInfos[fileVersion].FileHeaderInformation,
                        dataEntity,
                        dataEntityCacheGroup,
                        new[] { timeRanges },
                        true,
                        FileArchiveStreamMode.MemoryStream,
                        filterConstraints);

                    return true;
                }
            }

            dataFileReader = null;
            return false;
        }

        /// <summary>
        /// Widens the range in place to include the timestamp. Example: from the sentinels, a read
        /// of 10:00 sets both Min and Max to 10:00; a later read of 08:00 lowers Min to 08:00 and
        /// leaves Max unchanged.
        /// </summary>
        private static void UpdateTimeRange(TimeRange timeRange, DateTime timestamp)
        {
            if (timestamp > timeRange.Max)
            {
                timeRange.Max = timestamp;
            }

            if (timestamp < timeRange.Min)
            {
                timeRange.Min = timestamp;
            }
        }
    }
}
