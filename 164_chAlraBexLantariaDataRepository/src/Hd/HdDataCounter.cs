/*
 * Counts the records in Hd data files by building one counter reader per file-version group and
 * summing their counts. Each constructor chooses files in a different way: from a data filter,
 * from a file definition plus a time range, or from an explicit list of file mappings plus a time
 * range. The constructor does not look anything up; it stores a closure that is called on every
 * Count, so the readers are built anew each time. All three paths end in
 * TryCreateDataCounterFileReaders, which finds the package access and the supported file
 * definition for an entity and asks the package access to create the readers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Implementation of <see cref="IHdDataCounter"/> for Hd DataRepositories.
    /// </summary>
    public abstract class HdDataCounter : IHdDataCounter
    {
        /// <summary>
        /// Static, so one logger is shared by all instances; it records failures that are skipped
        /// rather than thrown.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataCounter));

        private readonly IEnumerable<IHdPackageAccess> _packageAccesses;
        /// <summary>
        /// May be null, because no constructor checks it; without it, readers are created with a
        /// null lock argument.
        /// </summary>
        private readonly IFilesLocker<DataLockIdentifier> _filesLocker;
        private readonly IFilesArchive _filesArchive;
        private readonly IHdDataFilesMapping _dataFilesMapping;
        private readonly DataEntityCacheGroup _dataEntityCacheGroup;
        /// <summary>
        /// Deferred factory set by whichever constructor ran. It captures that constructor's
        /// selection arguments and is invoked once per Count call.
        /// </summary>
        private readonly Func<IEnumerable<IHdDataCounterFileReader>> _dataCountersCreator;

        #region Constructors

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        /// <param name="packageAccesses">List of <see cref="IHdPackageAccess"/> - <see cref="Hd.IHdPackageAccess"/></param>
        /// <param name="filesLocker"><see cref="IFilesLocker{TLockIdentifier}"/> - <see cref="DataLockIdentifier"/></param>
        /// <param name="filter"><see cref="DataFilter"/></param>
        /// <param name="filesArchive"><see cref="IFilesArchive"/></param>
        /// <param name="dataFilesMapping"><see cref="IHdDataFilesMapping"/></param>
        /// <param name="dataEntityCacheGroup"><see cref="DataEntityCacheGroup"/></param>
        protected HdDataCounter(IEnumerable<IHdPackageAccess> packageAccesses,
            IFilesLocker<DataLockIdentifier> filesLocker,
            DataFilter filter,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            _packageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
            _filesLocker = filesLocker;
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _dataFilesMapping = dataFilesMapping ?? throw new ArgumentNullException(nameof(dataFilesMapping));
            _dataEntityCacheGroup = dataEntityCacheGroup ?? throw new ArgumentNullException(nameof(dataEntityCacheGroup));
            // No reader is created here. The filter is captured, and the mapping and cache lookups
            // happen only when Count runs.
            _dataCountersCreator = () => GetSubDataCounters(filter);
 
        }
        /// <summary>
        /// Constructor with arguments
        /// </summary>
        /// <param name="packageAccesses">List of <see cref="IHdPackageAccess"/> - <see cref="Hd.IHdPackageAccess"/></param>
        /// <param name="filesLocker"><see cref="IFilesLocker{TLockIdentifier}"/> - <see cref="DataLockIdentifier"/></param>
        /// <param name="fileDefinition"><see cref="IHdDataFileDefinition"/></param>
        /// <param name="timeRange"><see cref="TimeRange"/></param>
        /// <param name="filesArchive"><see cref="IFilesArchive"/></param>
        /// <param name="dataFilesMapping"><see cref="IHdDataFilesMapping"/></param>
        /// <param name="dataEntityCacheGroup"><see cref="DataEntityCacheGroup"/></param>
        protected HdDataCounter(IEnumerable<IHdPackageAccess> packageAccesses,
            IFilesLocker<DataLockIdentifier> filesLocker,
            IHdDataFileDefinition fileDefinition,
            TimeRange timeRange,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup)
        {

            if (fileDefinition == null)
            {
                throw new ArgumentNullException(nameof(fileDefinition));
            }

            if (timeRange == null)
            {
                throw new ArgumentNullException(nameof(timeRange));
            }

            _packageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _dataFilesMapping = dataFilesMapping ?? throw new ArgumentNullException(nameof(dataFilesMapping));
            _dataEntityCacheGroup = dataEntityCacheGroup ?? throw new ArgumentNullException(nameof(dataEntityCacheGroup));
            _filesLocker = filesLocker;
            // Both arguments were null-checked above, so the closure can use them without further
            // checks.
            _dataCountersCreator = () => GetSubDataCounters(fileDefinition, timeRange);
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        /// <param name="packageAccesses">List of <see cref="IHdPackageAccess"/> - <see cref="Hd.IHdPackageAccess"/></param>
        /// <param name="filesLocker"><see cref="IFilesLocker{TLockIdentifier}"/> - <see cref="DataLockIdentifier"/></param>
        /// <param name="dataEntityFilesMappings">Collection of <see cref="IHdFileMapping"/> - <see cref="Hd.IHdFileMapping"/></param>
        /// <param name="timeRange"><see cref="TimeRange"/></param>
        /// <param name="filesArchive"><see cref="IFilesArchive"/></param>
        /// <param name="dataFilesMapping"><see cref="IHdDataFilesMapping"/></param>
        /// <param name="dataEntityCacheGroup"><see cref="DataEntityCacheGroup"/></param>
        protected HdDataCounter(IEnumerable<IHdPackageAccess> packageAccesses,
            IFilesLocker<DataLockIdentifier> filesLocker,
            IEnumerable<IHdFileMapping> dataEntityFilesMappings,
            TimeRange timeRange,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            DataEntityCacheGroup dataEntityCacheGroup)
        {
            if (dataEntityFilesMappings == null)
            {
                throw new ArgumentNullException(nameof(dataEntityFilesMappings));
            }

            // An empty mapping list is rejected here, before any reader could be created.
            if (!dataEntityFilesMappings.Any())
            {
                throw new ArgumentException(nameof(dataEntityFilesMappings));
            }

            _packageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _dataEntityCacheGroup = dataEntityCacheGroup ?? throw new ArgumentNullException(nameof(dataEntityCacheGroup));
            _dataFilesMapping = dataFilesMapping ?? throw new ArgumentNullException(nameof(dataFilesMapping));
            _filesLocker = filesLocker;
            _dataCountersCreator = () => GetSubDataCounters(dataEntityFilesMappings, timeRange);
        }

        #endregion

        /// <summary>
        /// Sums the counts of all readers built by the factory. When no files match, the list is
        /// empty and 0 is returned.
        /// </summary>
        public long Count()
        {
            long count = 0;
            var dataCounters = _dataCountersCreator();

            try
            {
                foreach (var dataCounter in dataCounters)
                {
                    count += dataCounter.Count();
                    dataCounter.Dispose();
                }
                return count;
            }
            finally
            {
                // The finally block disposes every reader, including readers not reached when a
                // Count call throws. A failure to dispose one is logged and swallowed, so the
                // remaining readers are still disposed and any exception already in flight is not
                // replaced.
                foreach (var dataCounter in dataCounters)
                {
                    try
                    {
                        dataCounter.Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Unable to dispose data counter");
                    }
                }
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }

        /// <summary>
        /// Resolves a data filter to readers entity by entity. An entity is skipped when it has no
        /// file mappings, when its mappings have no overlap with the filter's time ranges, or when
        /// it has no entry in the active configuration cache.
        /// </summary>
        private IEnumerable<IHdDataCounterFileReader> GetSubDataCounters(DataFilter filter)
        {
            //Consistent with HdDataReader
            var subReaders = new List<IHdDataCounterFileReader>();

            // Only the first absolute and the first relative time constraint are read, and an
            // absolute constraint takes precedence over a relative one.
            AbsoluteTimeConstraint absoluteTimeConstraint = filter.Constraints.OfType<AbsoluteTimeConstraint>().FirstOrDefault();
            RelativeTimeConstraint relativeTimeConstraint = filter.Constraints.OfType<RelativeTimeConstraint>().FirstOrDefault();

            IEnumerable<TimeRange> filteredTimeRanges;
            if (absoluteTimeConstraint != null)
            {
                filteredTimeRanges = absoluteTimeConstraint.Periods.OrderBy(p => p.Min);
            }
            else if (relativeTimeConstraint != null)
            {
                // Example: a Duration of 2 hours, with ToDate unset and the environment's now at
                // 10:00, gives the single range 08:00 to 10:00.
                DateTime to = relativeTimeConstraint.ToDate ?? LantariaEnvironment.Instance.Now;
                DateTime from = to - relativeTimeConstraint.Duration;
                filteredTimeRanges = new[] { new TimeRange(from, to) };
            }
            else
            {
                // Null means no time restriction, so every mapping's own time range is kept.
                filteredTimeRanges = null;
            }

            foreach (var entityIdentifier in filter.EntityIdentifiers)
            {
                if (!_dataFilesMapping.TryGetFilesMappingsByEntity(entityIdentifier.Id, out IEnumerable<IHdFileMapping> entityFilesMappings))
                {
                    continue;
                }

                var timeRanges = entityFilesMappings.Select(ms => new TimeRange(ms.TimeRangeFrom, ms.TimeRangeTo));

                // An absolute constraint with no periods yields an empty sequence, which is
                // treated the same as no restriction.
                timeRanges = filteredTimeRanges != null && filteredTimeRanges.Any()
                    ? Hd.HdHelper.IntersectTimeRanges(filteredTimeRanges, timeRanges)
                    : timeRanges;

                // The intersected ranges only decide whether the entity is skipped. Below, the
                // readers receive all of the entity's mappings and the filter ranges themselves,
                // which may be null.
                if (!timeRanges.Any())
                {
                    continue;
                }

                if (!_dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(
                        entityIdentifier.Id,
                        out IDataEntity dataEntity,
                        out _))
                {
                    // A missing cache entry is logged and that entity is skipped, so the other
                    // entities are still counted.
                    _logger.Error("Entity could not be found in data repository cache.");
                    continue;
                }

                // No extra filter constraints are passed, so the params array is empty.
                if (TryCreateDataCounterFileReaders(
                        entityFilesMappings,
                        dataEntity,
                        filteredTimeRanges,
                        out IEnumerable<IHdDataCounterFileReader> dataFileReaders
                    ))
                {
                    subReaders.AddRange(dataFileReaders);
                }
            }

            return subReaders;
        }

        /// <summary>
        /// Resolves a file definition to all mappings of its file content identifier. An unknown
        /// identifier yields no readers, so Count returns 0.
        /// </summary>
        private IEnumerable<IHdDataCounterFileReader> GetSubDataCounters(IHdDataFileDefinition fileDefinition, TimeRange timeRange)
        {
            if (!_dataFilesMapping.TryGetFilesMappingsByFileType(fileDefinition.FileContentIdentifier.Identifier, out IEnumerable<IHdFileMapping> fileMappings))
            {
                return Enumerable.Empty<IHdDataCounterFileReader>();
            }
            return GetSubDataCounters(fileMappings, timeRange);
        }

        /// <summary>
        /// Builds readers one mapping at a time, each with the single given time range. A mapping
        /// is skipped without logging when its entity id or cached entity cannot be found, or when
        /// no reader can be built for it.
        /// </summary>
        private IEnumerable<IHdDataCounterFileReader> GetSubDataCounters(IEnumerable<IHdFileMapping> fileMappings, TimeRange timeRange)
        {
            if (fileMappings == null)
            {
                throw new ArgumentNullException(nameof(fileMappings), "May not be null");
            }

            //Consistent with HdDataReader
            var subReaders = new List<IHdDataCounterFileReader>();

            foreach (var fileMapping in fileMappings)
            {
                // The && chain short-circuits, so the cache is queried only when an entity id was
                // found, and readers are created only when the entity is cached.
                if (_dataFilesMapping.TryGetEntityId(fileMapping, out var entityId)
                    && _dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(
                        entityId,
                        out IDataEntity dataEntity,
                        out _)
                    && TryCreateDataCounterFileReaders(
                        new[] { fileMapping },
                        dataEntity,
                        new[] { timeRange },
                        out IEnumerable<IHdDataCounterFileReader> dataFileReaders))
                {
                    subReaders.AddRange(dataFileReaders);
                }
            }

            return subReaders;
        }


        /// <summary>
        /// Returns false with null readers in three cases: no package access matches the entity's
        /// package, the package has no file definitions for the entity's data type, or no
        /// definition supports the entity. SingleOrDefault throws if more than one definition
        /// supports it.
        /// </summary>
        private bool TryCreateDataCounterFileReaders(IEnumerable<IHdFileMapping> fileMappings,
            IDataEntity dataEntity,
            IEnumerable<TimeRange> timeRanges,
            out IEnumerable<IHdDataCounterFileReader> dataFileReaders,
            params IDataFilterConstraint[] filterConstraints)
        {
            // Throws on empty input or on mixed file type identifiers, because every reader is
            // created for the one type taken from the first mapping.
            if (!fileMappings.Any())
            {
                throw new ArgumentException("Collection may not be empty", nameof(fileMappings));
            }

            var fileTypeIdentifier = fileMappings.First().FileTypeIdentifier;

            if (fileMappings.Any(m => !Equals(m.FileTypeIdentifier, fileTypeIdentifier)))
            {
                throw new ArgumentException("All mappings must have the same type identifier", nameof(fileMappings));
            }

            // The first package access whose package equals the entity's package is used.
            var hdPackageAccess = _packageAccesses.FirstOrDefault(a => a.Package.Equals(dataEntity.Package));

            if (hdPackageAccess != null && hdPackageAccess.AvailableDataFilesDefinitionByDataType.TryGetValue(dataEntity.DataType, out IEnumerable<IHdDataFileDefinition> availableDefinitions))
            {
                var selectedDefinition = availableDefinitions.SingleOrDefault(d => d.IsSupported(dataEntity));

                if (selectedDefinition != null)
                {
                    // Mappings are grouped by version, and one reader is created per group with
                    // that version's file header information from the selected definition.
                    var filesByIdentifiersVersions = HdDataReader.GetHdFileMappingsByVersion(fileMappings);

                    var dataFileReadersList = new List<IHdDataCounterFileReader>();

                    foreach (var group in filesByIdentifiersVersions)
                    {
                        // When a locker was given, each reader gets its own new lock keyed by the
                        // entity id; otherwise the lock argument is null.
                        dataFileReadersList.Add(hdPackageAccess.CreateCounterReader(
                            fileTypeIdentifier,
                            dataEntity.DataType,
                            group.Key,
                            group,
                            _filesArchive,
                            _filesLocker?.CreateLock(new DataLockIdentifier(dataEntity.Identifier.Id)),
                            selectedDefinition.VersionInfos[group.Key].FileHeaderInformation,
                            timeRanges,
                            filterConstraints));
                    }

                    dataFileReaders = dataFileReadersList;
                    return true;
                }
            }

            dataFileReaders = null;
            return false;
        }
    }
}
