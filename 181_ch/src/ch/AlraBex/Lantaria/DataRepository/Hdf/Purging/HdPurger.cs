/*
 * Removes stored data that falls inside a time range for one content type and reports what was
 * removed. Purge selects the matching file definitions, collects the entity ids that own their
 * file mappings and purges each entity in turn, merging the per-entity results. For each entity,
 * mappings wholly inside the range are dropped from the mapping and their files deleted. When
 * partial purging is enabled, mappings that only overlap the range are rewritten through temporary
 * files that keep just the items outside the range. Mapping changes happen under the entity's
 * write lock. The files of fully contained mappings are deleted only after the locks are released.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Purging;

internal class HdPurger
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdPurger));

    private readonly IHdDataFilesMapping _filesMapping;

    private readonly DataRepositoryContentIdentifier _contentIdentifier;

    private readonly TimeRange _timeRange;
    private readonly IEnumerable<IHdDataFileDefinition> _dataFilesDefinitions;

    private readonly IFilesArchive _filesArchive;
    private readonly DataEntityCacheGroup _dataEntityCacheGroup;

    private readonly HdfDataAccess _hdfDataAccess;

    /// <summary>
    /// When false, mappings that only overlap the range are left untouched and only wholly
    /// contained mappings are purged.
    /// </summary>
    private readonly bool _purgeFilesPartially;

    private readonly HdDataFilesWriterFactory _fileWriterFactory;

    /// <summary>
    /// Mapping used to register the temporary files written while rewriting a partially purged
    /// file; the entries are removed after each rewrite.
    /// </summary>
    private readonly HdDataFilesMapping _temporaryDataFilesMapping;

    public HdPurger(
        IHdDataFilesMapping filesMapping,
        DataRepositoryContentIdentifier contentIdentifier,
        TimeRange timeRange,
        IEnumerable<IHdDataFileDefinition> dataFilesDefinitions,
        IFilesArchive filesArchive,
        IEnumerable<IHdPackageAccess> packageAccesses,
        DataEntityCacheGroup dataEntityCacheGroup,
        IHdDataFileOptions dataFileOptions,
        HdfDataAccess hdfDataAccess,
        bool purgeFilesPartially)
    {
        _filesMapping = filesMapping;
        _contentIdentifier = contentIdentifier;
        _timeRange = timeRange;
        _dataFilesDefinitions = dataFilesDefinitions;
        _filesArchive = filesArchive;
        _dataEntityCacheGroup = dataEntityCacheGroup;
        _hdfDataAccess = hdfDataAccess;
        _purgeFilesPartially = purgeFilesPartially;
        _fileWriterFactory = new HdDataFilesWriterFactory(packageAccesses, filesArchive, dataFileOptions);

        _temporaryDataFilesMapping = _hdfDataAccess.TemporaryFilesMapping;
    }

    /// <summary>
    /// The totals add up the per-entity results. The first entry is the minimum and the last entry
    /// the maximum over all entities.
    /// </summary>
    public PurgeInformation Purge()
    {
        long purgedSize = 0;
        DateTime? firstEntry = null;
        DateTime? lastEntry = null;
        // Declared outside the loop and reused as the out target for each matching definition.
        var filesMappings = default(IEnumerable<IHdFileMapping>);

        // Distinct keeps an equal definition that appears twice from being purged twice.
        foreach (var dataFileDefinition in _dataFilesDefinitions.Where(d => d.FileContentIdentifier.Equals(_contentIdentifier)).Distinct())
        {
            if (_filesMapping.TryGetFilesMappingsByFileType(dataFileDefinition.FileContentIdentifier.Identifier, out filesMappings))
            {
                // An entity owning several mappings of this type appears once here, so it is
                // purged once.
                var entitiesToPurge = GetEntitiesToPurge(filesMappings);

                foreach (Guid entity in entitiesToPurge)
                {
                    var entityPurgInfo = PurgeDataEntity(entity);

                    purgedSize += entityPurgInfo.PurgedSizeInBytes;
                    UpdateFirstEntry(ref firstEntry, entityPurgInfo.FirstEntry);
                    UpdateLastEntry(ref lastEntry, entityPurgInfo.LastEntry);
                }
            }
        }

        return new PurgeInformation(firstEntry, lastEntry, purgedSize);
    }

    /// <summary>
    /// Takes the candidate when nothing is recorded yet, or when the candidate is earlier. For
    /// example, with 10:00 recorded, 09:00 replaces it, 11:00 does not, and null is ignored.
    /// </summary>
    private static void UpdateFirstEntry(ref DateTime? firstEntry,
                                         DateTime? potentialFirstEntry)
    {
        if (!firstEntry.HasValue ||
            potentialFirstEntry.HasValue &&
            potentialFirstEntry.Value < firstEntry.Value)
        {
            firstEntry = potentialFirstEntry;
        }
    }

    /// <summary>
    /// Mirror of UpdateFirstEntry keeping the latest time. With 10:00 recorded, 11:00 replaces it,
    /// while 09:00 and null are ignored.
    /// </summary>
    private static void UpdateLastEntry(ref DateTime? lastEntry,
                                        DateTime? potentialLastEntry)
    {
        if (!lastEntry.HasValue ||
            potentialLastEntry.HasValue &&
            potentialLastEntry.Value > lastEntry.Value)
        {
            lastEntry = potentialLastEntry;
        }
    }

    /// <summary>
    /// Purges one entity's mappings under that entity's lock from the shared locker. The
    /// stopwatches only feed the debug log at the end.
    /// </summary>
    private PurgeInformation PurgeDataEntity(Guid entityId)
    {
        long purgedSize = 0;
        DateTime? firstEntry = null;
        DateTime? lastEntry = null;
        IFilesLock filesLock = HdfFilesLocker<DataLockIdentifier>.Instance.CreateLock(new DataLockIdentifier(entityId));

        var fileMappingPartitionedToDelete = new List<IHdFileMapping>();
        var fileMappingPartitionedToKeep = new List<IHdFileMapping>();

        var tDataLock = new Stopwatch();
        var tFileCreation = new Stopwatch();
        var tPurge = new Stopwatch();
        var tPartitionedDelete = new Stopwatch();
        var tFileMappingDeletion = new Stopwatch();
        var tFullyInside = new Stopwatch();
        var tKeyLock = new Stopwatch();
        tKeyLock.Start();
        // The upgradeable read lock is held while the mappings are classified. The write lock is
        // entered only if the entity has mappings.
        filesLock.EnterUpgradeableReadLock();
        try
        {
            tKeyLock.Stop();
            tDataLock.Start();
            if (_filesMapping.TryGetFilesMappingsByEntity(entityId, out IEnumerable<IHdFileMapping> entityFilesMappings))
            {
                foreach (IHdFileMapping entityFilesMapping in entityFilesMappings)
                {
                    // Wholly contained mappings are deleted. Overlapping ones are rewritten only
                    // when partial purging is enabled, and any other mapping is kept as is.
                    if (_timeRange.IsTimeRangeInside(entityFilesMapping.TimeRangeFrom, entityFilesMapping.TimeRangeTo))
                    {
                        fileMappingPartitionedToDelete.Add(entityFilesMapping);
                    }
                    else if (_purgeFilesPartially && _timeRange.IsTimeRangeOverlaping(entityFilesMapping.TimeRangeFrom, entityFilesMapping.TimeRangeTo))
                    {
                        fileMappingPartitionedToKeep.Add(entityFilesMapping);
                    }
                }

                // A fresh id per write lock. Subscribers to EnteredWriteLock receive it with every
                // mapping about to be changed; false marks that only these mappings are affected.
                filesLock.EnterWriteLock(Guid.NewGuid(), fileMappingPartitionedToDelete.Union(fileMappingPartitionedToKeep), false);
                try
                {
                    foreach (IHdFileMapping fileMappingToPurge in fileMappingPartitionedToKeep)
                    {
                        tFileCreation.Start();
                        // A mapping without a revision falls back to the revision's default value.
                        var entity = _dataEntityCacheGroup.GetEntity(entityId, fileMappingToPurge.Revision.GetValueOrDefault(), out _);
                        tFileCreation.Stop();
                        tPurge.Start();

                        // The bytes freed come from the size difference, which covers both the
                        // main and the variable size file. For example, 5,000 bytes before and
                        // 3,200 after add 1,800.
                        long sizeBeforePurge = GetFileSizeInBytes(fileMappingToPurge);

                        PurgeDataEntityMappingPartiallyInside(entity,
                                                              fileMappingToPurge,
                                                              ref firstEntry,
                                                              ref lastEntry);

                        long sizeAfterpurge = GetFileSizeInBytes(fileMappingToPurge);

                        purgedSize += sizeBeforePurge - sizeAfterpurge;

                        tPurge.Stop();
                    }

                    if (fileMappingPartitionedToDelete.Any())
                    {
                        tFileMappingDeletion.Start();
                        // Measured while the files still exist, because they are only deleted
                        // after the locks are released below.
                        purgedSize += GetFilesSizeInBytes(fileMappingPartitionedToDelete);
                        tFileMappingDeletion.Stop();

                        tFullyInside.Start();
                        _filesMapping.RemoveFileMappings(entityId, fileMappingPartitionedToDelete);
                        tFullyInside.Stop();
                    }
                    tDataLock.Stop();
                }
                finally
                {
                    filesLock.ExitWriteLock();
                }
            }
        }
        finally
        {
            filesLock.ExitUpgradeableReadLock();
        }

        tPartitionedDelete.Start();
        // By now the mappings are already gone from the files mapping, so only the files on disk
        // remain to be deleted.
        foreach (IHdFileMapping fileMappingFullyContained in fileMappingPartitionedToDelete)
        {
            PurgeDataEntityMappingFullyInside(fileMappingFullyContained, ref firstEntry, ref lastEntry);
        }
        tPartitionedDelete.Stop();

        _logger.Debug("PURGING : EntityId : {EntityId}, Total : {TimePurge}, GetSize: {TimeGetSize},RemoveMapping: {TimeRemoveMapping}, FileCreation: {TimeFileCreation}, Purge: {TimePurge} Partitioned: {TimePartitioned} Key: {KeyLock}",
            entityId,
            tDataLock.Elapsed,
            tFileMappingDeletion.Elapsed,
            tFullyInside.Elapsed,
            tFileCreation.Elapsed,
            tPurge.Elapsed,
            tPartitionedDelete.Elapsed,
            tKeyLock.Elapsed);

        return new PurgeInformation(firstEntry, lastEntry, purgedSize);
    }

    /// <summary>
    /// Adds up GetFileSizeInBytes over all given mappings.
    /// </summary>
    private long GetFilesSizeInBytes(IEnumerable<IHdFileMapping> fileMappings) => fileMappings.Sum(GetFileSizeInBytes);

    /// <summary>
    /// Paths are resolved against the archive directory. A missing file counts as 0 bytes, so a
    /// mapping whose files are gone reports 0.
    /// </summary>
    public long GetFileSizeInBytes(IHdFileMapping fileMapping)
    {
        var mainFile = new FileInfo(Path.Combine(_filesArchive.ArchivePath, fileMapping.FilePath));
        long totalSizeInBytes = mainFile.Exists ? mainFile.Length : 0;

        if (fileMapping.HasVariableSizeData)
        {
            var variableSizeDataFile = new FileInfo(Path.Combine(_filesArchive.ArchivePath, fileMapping.VariableSizeDataFilePath));
            totalSizeInBytes += variableSizeDataFile.Exists ? variableSizeDataFile.Length : 0;
        }

        return totalSizeInBytes;
    }

    /// <summary>
    /// The recorded first and last dates come from the mapping's time range, not from reading its
    /// items.
    /// </summary>
    private void PurgeDataEntityMappingFullyInside(IHdFileMapping dataEntityFilesMapping,
                                                   ref DateTime? firstDate,
                                                   ref DateTime? lastDate)
    {
        UpdateFirstEntry(ref firstDate, dataEntityFilesMapping.TimeRangeFrom);
        UpdateLastEntry(ref lastDate, dataEntityFilesMapping.TimeRangeTo);

        _filesArchive.RemoveFile(dataEntityFilesMapping.FilePath);

        if (dataEntityFilesMapping.HasVariableSizeData)
        {
            _filesArchive.RemoveFile(dataEntityFilesMapping.VariableSizeDataFilePath);
        }
    }

    /// <summary>
    /// Copies the items outside the purge range into temporary files, replaces the original files
    /// with them and rebuilds the mapping's time information from the kept items.
    /// </summary>
    private void PurgeDataEntityMappingPartiallyInside(IDataEntity dataEntity,
                                                       IHdFileMapping fileMappingToPurge,
                                                       ref DateTime? firstDate,
                                                       ref DateTime? lastDate)
    {
        string tempFileName = null;
        string tempVariableFileName = null;

        // The callback names the temporary files "temp/<original file name>" and stores the names
        // in locals, so the move step later knows which files were written.
        if (_fileWriterFactory.TryGetFileWriter(dataEntity.Package,
                                                _dataEntityCacheGroup,
                                                dataEntity.Id,
                                                _temporaryDataFilesMapping,
                                                default,
                                                (ILantariaDataEntityIdentifier dataEntityIdentifier, out string fileName, out string variableSizeFileName) =>
                                                {
                                                    fileName = Path.Combine("temp", new FileInfo(fileMappingToPurge.FilePath).Name) ?? "";
                                                    variableSizeFileName = fileMappingToPurge.HasVariableSizeData ? Path.Combine("temp", new FileInfo(fileMappingToPurge.VariableSizeDataFilePath).Name) ?? "" : null;

                                                    tempFileName = fileName;
                                                    tempVariableFileName = variableSizeFileName;
                                                },
                                                out IHdDataFilesWriter writer))
        {
            using (writer)
            {
                // Disables the writer's maximum file check, so the rewritten copy is not checked
                // against the maximum file size while it is written.
                writer.MaximumFileCheckEnabled = false;

                bool firtItemRead = true;

                using (var reader = _hdfDataAccess.GetReader(new[] { fileMappingToPurge }, dataEntity, false, true))
                {
                    // The mapping's time information is cleared before reading. It is then set
                    // again from each kept item, so afterwards it describes only the data that
                    // remains.
                    _filesMapping.RemoveMappingInformation(fileMappingToPurge);

                    while (reader.TryRead(out var item))
                    {
                        // Items outside the purge range are kept and written; only items inside
                        // the range are dropped.
                        if (!_timeRange.IsValueInRange(item.TimeStamp))
                        {
                            _filesMapping.SetMappingInformation(fileMappingToPurge, item.TimeStamp);
                            writer.Write(item);
                            continue;
                        }

                        // Only the first dropped item is compared against firstDate.
                        if (firtItemRead)
                        {
                            if (!firstDate.HasValue || item.TimeStamp < firstDate.Value)
                            {
                                firstDate = item.TimeStamp;
                            }

                            firtItemRead = false;
                        }

                        // lastDate only moves forward: a dropped item with an earlier or equal
                        // timestamp leaves it unchanged.
                        if (lastDate.HasValue && lastDate >= item.TimeStamp)
                        {
                            continue;
                        }

                        lastDate = item.TimeStamp;
                    }
                }
            }

            // The temporary files replace the originals only after the writer's using block has
            // ended. If no file name was produced, the originals stay in place.
            if (tempFileName != null)
            {
                _filesArchive.MoveFile(tempFileName, fileMappingToPurge.FilePath);
                if (tempVariableFileName != null && fileMappingToPurge.HasVariableSizeData)
                {
                    _filesArchive.MoveFile(tempVariableFileName, fileMappingToPurge.VariableSizeDataFilePath);
                }

                // Both end-of-file positions are reset to -1 because the files were replaced.
                fileMappingToPurge.InternalEndOfFilePosition = -1;
                fileMappingToPurge.InterndralaNixbleFileEndOfFilePosition = -1;
            }
        }

        // Runs whether or not a writer was obtained, so no temporary mapping entries are left for
        // the entity.
        _temporaryDataFilesMapping.RemoveFileMappings(dataEntity.Identifier);
    }

    /// <summary>
    /// Groups the mappings by owning entity id and returns one id per group. For example, three
    /// mappings of two entities yield two ids.
    /// </summary>
    private IEnumerable<Guid> GetEntitiesToPurge(IEnumerable<IHdFileMapping> dataEntityFilesMappings)
    {
        return dataEntityFilesMappings.GroupBy(fm =>
                                               {
                                                   _filesMapping.TryGetEntityId(fm, out var entityId);
                                                   return entityId;
                                               })
                                      .Select(g => g.Key);
    }
}
