/*
 * Provides the shared base for a file-backed historical data store whose subclasses supply the
 * file mapping, typed readers and writers, and a statistics reader. The base answers data
 * availability and overall data range queries from the file mapping's time bounds, calling the
 * statistics reader only when the filter carries time ranges. It also decides whether stored files
 * need an upgrade or are newer than the code supports, either from the in-memory file mapping or,
 * when that mapping is null, by reading the header of each .bin file in the archive. The untyped
 * interface members forward to the abstract typed ones, and writer calls without options use
 * default file options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// The generic parameters let a subclass expose its own reader, writer and mapping types, while
    /// the explicit interface members below return the same objects as interface types.
    /// </summary>
    public abstract class HdDataAccess<THdDataReader, THdDataWriter, THdDataFilesMapping> : HdAccessBase, IHdDataAccess, IDataAccess, IHdAccess, IDisposable
        where THdDataReader : IHdDataReader
        where THdDataWriter : IHdDataWriter
        where THdDataFilesMapping : IHdDataFilesMapping
    {
        #region InternalClassMembers

        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod());

        #endregion

        /// <summary>
        /// May be null: GetDataRepositoryUpdateDescriptors checks for that and reads file headers
        /// instead, but the other members dereference it directly.
        /// </summary>
        public abstract THdDataFilesMapping FilesMapping { get; }

        protected IHdDataRepository DataRepository { get; }
        protected IEnumerable<IHdPackageAccess> PackageAccesses { get; }

        protected DataEntityCacheGroup DataEntityCacheGroup { get; }

        #region IHdDataAccessImplementation

        public bool SupportsRead => true;
        public bool SupportsWrite => true;

        IHdDataFilesMapping IHdDataAccess.FilesMapping => FilesMapping;

        /// <summary>
        /// Flattens every package's definitions across all data types, so a definition listed under
        /// several data types or packages appears once; the array is rebuilt on each access.
        /// </summary>
        public IEnumerable<IHdDataFileDefinition> DataFilesDefinitions =>
            PackageAccesses
                .SelectMany(a => a.AvailableDataFilesDefinitionByDataType.Values.SelectMany(a => a))
                .Distinct()
                .ToArray();

        public abstract long GetDataCount(DataFilter filter, bool callingThreadAlreadyHoldLock = false);
        public abstract long GetDataCount(IHdDataFileDefinition fileDefinition, TimeRange timeRange, bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// The lock flag is passed on unchanged by every wrapper overload further down, so callers
        /// choose it once.
        /// </summary>
        public abstract THdDataReader GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock = false);

        public abstract IHdDataStatisticsReader GetStatisticsReader();

        public abstract THdDataWriter GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock = false);

        #endregion

        /// <summary>
        /// The three dependencies are required and stored as given; PackageAccesses is enumerated
        /// again on every later use rather than captured here.
        /// </summary>
        protected HdDataAccess(IHdDataRepository dataRepository, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdPackageAccess> packageAccesses)
        {
            DataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
            DataEntityCacheGroup = dataEntityCacheGroup ?? throw new ArgumentNullException(nameof(dataEntityCacheGroup));
            PackageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
        }

        #region IDataAccessImplementation

        /// <summary>
        /// Returns one entry per entity that has data; an entity with no file mapping, no
        /// statistics result or an empty intersection is left out, and an exception for one entity
        /// is logged without stopping the others.
        /// </summary>
        public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter)
        {
            // The return value is ignored: a filter without time ranges leaves the list null or
            // empty, and both cases take the no-time-filter branch below.
            dataFilter.TryGetDataFilterTimeRanges(out IEnumerable<TimeRange> dataFilterTimeRanges);
            
            var dataAvailabilityInfos = new List<DataAvailabilityInfo>();
            // One statistics reader is shared by all entities in the loop and is disposed once
            // they are done.
            using (var statisticsReader = GetStatisticsReader())
            {
                foreach (var entityIdentifier in dataFilter.EntityIdentifiers.ToArray())
                {
                    try
                    {
                        // Load the entity to determine if we have to check its source data entity instead
                        var entityIdentifierToUse = entityIdentifier;
                        // Only the lookup is redirected to the source entity; the availability
                        // entry is still reported under the identifier the caller asked for.
                        if (DataEntityCacheGroup.TryGetEntityFromActiveConfiguration(entityIdentifier.Id, out var entity, out var _))
                        {
                            // If the entity is a dependant one, check its source data entitiy data availability
                            if (entity is IDependantDataEntity dependantDataEntity)
                            {
                                entityIdentifierToUse = dependantDataEntity.SourceDataEntity.Identifier;
                            }
                        }
                        if (FilesMapping.TryGetFilesMappingsByEntity(entityIdentifierToUse.Id,
                                out IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingsDictByFileEntityIdentifier))
                        {
                            var filesMappings = filesMappingsDictByFileEntityIdentifier.SelectMany(p => p.Value);
                            if (filesMappings.Any())
                            {
                                if (dataFilterTimeRanges != null && dataFilterTimeRanges.Any())
                                {
                                    // Perform a db request limited to the bounds of the queried data
                                    var dataFilterTimeRange = new TimeRange(dataFilterTimeRanges.Min(r => r.Min), dataFilterTimeRanges.Max(r => r.Max));

                                    // When the statistics reader finds nothing in the bounding
                                    // range, the entity gets no entry.
                                    if (statisticsReader.TryGetDataTimeRange(filesMappingsDictByFileEntityIdentifier, dataFilterTimeRange, out var timeRange))
                                    {
                                        // Intersect result with requested time ranges
                                        var intersectedTimeRanges = HdHelper.IntersectTimeRanges(dataFilterTimeRanges, new[] { timeRange });
                                        if (intersectedTimeRanges.Any())
                                        {
                                            dataAvailabilityInfos.Add(new DataAvailabilityInfo(entityIdentifier, intersectedTimeRanges));
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a time filter no query is made: the answer comes
                                    // from the mapped files' own bounds.
                                    var filesTimeRanges = filesMappings.Select(f => new TimeRange(f.TimeRangeFrom, f.TimeRangeTo));

                                    // Example: files covering [0,5] and [8,12] give one range
                                    // [0,12], so a gap between files is still reported as
                                    // available.
                                    var dataTimeRange = new TimeRange(filesTimeRanges.Min(r => r.Min), filesTimeRanges.Max(r => r.Max));
                                    dataAvailabilityInfos.Add(new DataAvailabilityInfo(entityIdentifier,
                                        new[] { dataTimeRange }));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, MethodInfo.GetCurrentMethod());
                    }
                }
            }

            return dataAvailabilityInfos;
        }

        /// <summary>
        /// Computes the span of the whole store from the earliest file start to the latest file
        /// end.
        /// </summary>
        public bool TryGetDataRange(out TimeRange dataRange)
        {
            try
            {
                var filesMappings = FilesMapping.FileMappings;
                if (filesMappings.Any())
                {
                    var from = filesMappings.Min(f => f.TimeRangeFrom);
                    var to = filesMappings.Max(f => f.TimeRangeTo);
                    dataRange = new TimeRange(from, to);
                    // dataRange stays set even when this returns false for an invalid range.
                    return dataRange.IsValidOrEmpty;
                }
                dataRange = null;
                return false;
            }
            catch (Exception e)
            {
                // Any exception, including a null FilesMapping, is logged and reported as no
                // range.
                _logger.Error(e, MethodInfo.GetCurrentMethod());
                dataRange = null;
                return false;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// archiveTooRecent becomes true when any stored version is newer than the definition's
        /// current version; a descriptor is produced when a stored major version is below the
        /// minimum compatible major. Example: minimum 3.0 and current 3.2 give a 2.5 to 3.2
        /// descriptor for a 2.5 file, nothing for 3.1, and archiveTooRecent for 4.0.
        /// </summary>
        public IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent)
        {
                if (FilesMapping == null)
                {
                    // Avoid lock, hence avoid deadlock when calling from the MigrationUpdaterWorker, do best effort version determination by readinf headers
                    return GetDataRepositoryUpdateDescriptorsFromFiles(out archiveTooRecent);
                }
                else
                {
                    // Use existing file mappings to avoid any file access => faster
                    archiveTooRecent = false;
                    // This route can add several descriptors for one definition, one per distinct
                    // outdated version among its mapped files.
                    var fileContentDefinitionUpdaterDescriptors = new List<HdDataRepositoryFileUpdaterDescriptor>();
                    foreach (var packageAccess in PackageAccesses)
                    {
                        // Check data file contents
                        foreach (var dataFileDefinition in packageAccess.AvailableDataFilesDefinitionByDataType
                                     .SelectMany(p => p.Value).Distinct())
                        {
                            // Get the file mappings that are of the same contents type => an update for one of them is an update for all
                            if (FilesMapping.TryGetFilesMappingsByFileType(dataFileDefinition.FileContentIdentifier.Identifier,
                                    out IEnumerable<IHdFileMapping> fileMappings))
                            {
                                foreach (var fileVersion in fileMappings
                                             .Select(m => m.FileVersion)
                                             // For optimization
                                             .Distinct())
                                {
                                    // Each version falls into at most one branch; once set,
                                    // archiveTooRecent is never cleared by later versions.
                                    if (dataFileDefinition.CurrentFileVersion < fileVersion)
                                    {
                                        archiveTooRecent = true;
                                    }
                                    else if (dataFileDefinition.MinimumCompatibleFileVersion.Major > fileVersion.Major)
                                    {
                                        var fileContentDefinitionUpdaterDescriptor =
                                            new HdDataRepositoryFileUpdaterDescriptor(this.DataRepository.Identifier, fileVersion, dataFileDefinition.CurrentFileVersion, dataFileDefinition);
                                        fileContentDefinitionUpdaterDescriptors.Add(fileContentDefinitionUpdaterDescriptor);
                                    }
                                }
                            }
                        }
                    }
                    return fileContentDefinitionUpdaterDescriptors;
                }
        }

        /// <summary>
        /// Walks the raw archive without the file mapping, reading only the identifier and version
        /// at the start of each file.
        /// </summary>
        private IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptorsFromFiles(out bool archiveTooRecent)
        {
            var hdFileUpdateDescriptorsDictByFileIdentifier = new Dictionary<Guid, HdDataRepositoryFileUpdaterDescriptor>();
            var dataFilesDefinitions = new Dictionary<Guid, IHdDataFileDefinition>();
            foreach (var packageAccess in PackageAccesses)
            {
                foreach (var dataFileDefinition in packageAccess.AvailableDataFilesDefinitionByDataType
                             .SelectMany(p => p.Value).Distinct())
                {
                    // Each content identifier must occur once across all packages, as Add throws
                    // on a repeated key.
                    dataFilesDefinitions.Add(dataFileDefinition.FileContentIdentifier.Identifier, dataFileDefinition);
                }
            }
            archiveTooRecent = false;
            var filesArchive = DataRepository.FilesArchive;
            // Only .bin files are examined, and any name containing "tmp" is skipped.
            foreach (var file in filesArchive.GetFilesList("*.bin", false).Where(f => !f.Contains("tmp")))
            {
                // A file that cannot be opened is skipped without a log entry.
                if (filesArchive.TryOpenFile(file, out var fileStream,
                        out var fileStreamMode, true, FileArchiveStreamMode.SafeFinalizerFileStream))
                {
                    try
                    {
                        // Disposing the reader also closes the file stream, including when a
                        // continue leaves the block early.
                        using (var reader = new BinaryReader(fileStream))
                        {
                            if (!HdHelper.TryDeserializeGuid(reader, out var fileIdentifier))
                            {
                                _logger.Error("Cannot get file identifier, skipping");
                                continue;
                            }

                            // The version is read right after the identifier, so this order must
                            // match the file header layout.
                            if (!HdHelper.TryDeserializeVersion(reader, out var fileVersion))
                            {
                                _logger.Error("Cannot get file version, skipping");
                                continue;
                            }

                            // An identifier with no known definition throws here; the catch below
                            // logs it and the file is skipped.
                            var dataFileDefinition = dataFilesDefinitions[fileIdentifier];
                            // The key is added only with a descriptor, so once one exists for an
                            // identifier, later files with that identifier are skipped, including
                            // the too-recent check.
                            if (!hdFileUpdateDescriptorsDictByFileIdentifier.ContainsKey(fileIdentifier))
                            {
                                if (dataFileDefinition.CurrentFileVersion < fileVersion)
                                {
                                    archiveTooRecent = true;
                                }
                                else if (dataFileDefinition.MinimumCompatibleFileVersion.Major > fileVersion.Major)
                                {
                                    var hdFileUpdateDescriptor = new HdDataRepositoryFileUpdaterDescriptor(this.DataRepository.Identifier, fileVersion, dataFileDefinition.CurrentFileVersion, dataFileDefinition);
                                    hdFileUpdateDescriptorsDictByFileIdentifier.Add(fileIdentifier, hdFileUpdateDescriptor);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, MethodInfo.GetCurrentMethod());
                    }
                }
            }
            // Returns at most one descriptor per file content identifier, unlike the mapping-based
            // route.
            return hdFileUpdateDescriptorsDictByFileIdentifier.Values;
        }

        #endregion

        /// <summary>
        /// Exposes the typed reader as the general reader interface with the same arguments.
        /// </summary>
        ILantariaDataReader IDataAccess.GetReader(DataFilter filter, bool headerOnly, bool callingThreadAlreadyHoldLock)
            => GetReader(filter, headerOnly, callingThreadAlreadyHoldLock);

        /// <summary>
        /// Reading by item identifiers always throws NotSupportedException here.
        /// </summary>
        public THdDataReader GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, bool callingThreadAlreadyHoldLock = false)
            => throw new NotSupportedException();

        IHdDataWriter IHdDataAccess.GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock)
            => GetWriter(hdDataFileOptions, callingThreadAlreadyHoldLock);

        /// <summary>
        /// A caller without file options gets a writer created with default HdDataFileOptions.
        /// </summary>
        IDataWriter IDataAccess.GetWriter(bool callingThreadAlreadyHoldLock)
            => GetWriter(new HdDataFileOptions(), callingThreadAlreadyHoldLock);

        public THdDataWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
            => GetWriter(new HdDataFileOptions(), callingThreadAlreadyHoldLock);

        /// <summary>
        /// Each subclass decides what to release, since the base holds no disposable state of its
        /// own.
        /// </summary>
        public abstract void Dispose();
    }
}
