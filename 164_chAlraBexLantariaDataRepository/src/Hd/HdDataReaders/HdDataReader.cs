/*
 * Reads data items for a set of data entities from HD data files by chaining sub readers, one per
 * file-version group, which are built lazily from a queue of factory delegates. The constructors
 * resolve the entities and fill that queue. TryRead drains the current sub reader and moves to the
 * next when it is exhausted, adding each finished reader's counts to per-entity decimation totals.
 * Items of dependent entities are not read from files: they are derived from items of their source
 * entity and parked in a pending list that TryRead empties first. Progress is the share of queued
 * factories already consumed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.HdDataReaders;

/// <summary>
/// Callers must read through TryRead until it returns false before DecimationInformation holds the
/// final totals.
/// </summary>
internal class HdDataReader : IHdDataReader
{
    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataReader));

    /// <summary>
    /// Pending items that TryRead returns before asking a sub reader again: the source item when
    /// its entity was itself requested, and any items derived for dependent entities.
    /// </summary>
    private readonly List<ILantariaDataItem> _itemsCreatedForDependentDataEntities = [];
    /// <summary>
    /// Totals per entity, built up each time a sub reader runs out and copied into
    /// DecimationInformation once every reader is exhausted.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, DecimationInformation> _decimationInformation = [];
    /// <summary>
    /// Starts true so that the first access to CurrentSubDataReader dequeues the first factory.
    /// </summary>
    private bool _loadNextReader = true;

    private readonly IEnumerable<IHdPackageAccess> _packageAccesses;
    private readonly IFilesLocker<DataLockIdentifier>? _filesLocker;
    private readonly IFilesArchive? _filesArchive;
    private readonly FileArchiveStreamMode _streamMode;

    /// <summary>
    /// One factory per file-version group, run only when the previous reader is exhausted, so
    /// readers and their file locks are created one at a time. A factory returns null when no
    /// supported protocol version exists, and that group is skipped.
    /// </summary>
    private readonly Queue<Func<IHdDataFilesReader?>> _subReaderGetter = [];

    private readonly IEnumerable<IDataEntity> _dataEntitiesToReadFromFiles;
    /// <summary>
    /// Keyed by source entity identifier. Item1 holds the requested dependents of that source, and
    /// Item2 is true when the source entity was also requested. Null after the single-entity
    /// constructor.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, Tuple<IDependantDataEntity[], bool>>? _dependentDataEntitiesBySourceDataEntityIdentifier;

    private IHdDataFilesReader? _currentSubDataFilesReader;
    private int _currentProgress;
    /// <summary>
    /// Factory count at initialization, used as the denominator in SetProgress.
    /// </summary>
    private int _numberOfSubReader;

    #endregion

    #region Events

    public event EventHandler<ILantariaDataReaderWithProgress, ProgressChangedEventArgs>? ProgressChanged;

    #endregion

    #region Properties

    /// <summary> The sub data files reader currently being loaded, null if there is no more reader to obtain data items </summary>
    private IHdDataFilesReader? CurrentSubDataReader
    {
        // Reading this has side effects. When _loadNextReader is set, the previous reference is
        // dropped and factories are dequeued until one yields a reader or the queue is empty.
        // Otherwise the cached reader is returned, so repeated reads within one step see the same
        // instance.
        get
        {
            if (_loadNextReader)
            {
                _loadNextReader = false;
                _currentSubDataFilesReader = null;
                while (_subReaderGetter.Count > 0)
                {
                    _currentSubDataFilesReader = _subReaderGetter.Dequeue()();
                    if (_currentSubDataFilesReader != null)
                    {
                        break;
                    }
                }
            }

            return _currentSubDataFilesReader;
        }
    }

    /// <summary> The amount of items already read from the disk </summary>
    public IEnumerable<DecimationInformation> DecimationInformation { get; private set; } = null!;

    #endregion

    #region Construction

    /// <summary>
    /// Only non-dependent entities are read from files: the requested ones plus the sources of
    /// requested dependents. Example: for filter {A, D}, where D depends on S, files are read for A
    /// and S, and S maps to ([D], false).
    /// </summary>
    public HdDataReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesLocker<DataLockIdentifier>? filesLocker,
        DataEntityCacheGroup dataEntityCacheGroup, DataFilter filter, bool headerOnly, IFilesArchive filesArchive,
        IHdDataFilesMapping dataFilesMapping, FileArchiveStreamMode streamMode = FileArchiveStreamMode.MemoryStream)
    {
        if (dataEntityCacheGroup == null)
        {
            throw new ArgumentNullException(nameof(dataEntityCacheGroup));
        }
        if (filter == null)
        {
            throw new ArgumentNullException(nameof(filter));
        }
        if (dataFilesMapping == null)
        {
            throw new ArgumentNullException(nameof(dataFilesMapping));
        }
        _packageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
        _filesLocker = filesLocker;
        _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
        _streamMode = streamMode;

        // Identifiers that cannot be resolved give null (after an error log) and are dropped here.
        var filterDataEntities = filter.EntityIdentifiers.Select(i => GetDataEntity(dataEntityCacheGroup, i)).Where(i => i != null).ToArray();

        var dependentDataEntities = filterDataEntities.OfType<IDependantDataEntity>().ToArray();
        // Item2 is true only when the source entity itself was in the filter, so its own items
        // must be returned as well.
        _dependentDataEntitiesBySourceDataEntityIdentifier = dependentDataEntities.GroupBy(e => e.SourceDataEntity.Identifier).ToDictionary(e => e.Key, e => new Tuple<IDependantDataEntity[], bool>(e.ToArray(), filterDataEntities.Any(de => Equals(de!.Identifier, e.Key))));

        // Distinct keeps a single entry for a source that was both requested and needed by a
        // dependent.
        _dataEntitiesToReadFromFiles = filterDataEntities.Union(dependentDataEntities.Select(e => e.SourceDataEntity)).Distinct().Where(e => e is not IDependantDataEntity).ToArray()!;

        // Must run after both fields above are set, because the initialization reads them.
        InitializeSubDataReaders(filter, headerOnly, dataEntityCacheGroup, dataFilesMapping);
    }

    /// <summary>
    /// Reads one entity from the given file mappings without filter constraints or time ranges. The
    /// dependency map stays null, so TryRead returns every item directly.
    /// </summary>
    public HdDataReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesLocker<DataLockIdentifier>? filesLocker,
        IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappings,
        bool headerOnly, IFilesArchive filesArchive, FileArchiveStreamMode streamMode = FileArchiveStreamMode.MemoryStream)
    {
        if (dataEntity == null)
        {
            throw new ArgumentNullException(nameof(dataEntity));
        }
        _packageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
        _filesLocker = filesLocker;
        _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
        _dataEntitiesToReadFromFiles = null!;

        InitializeSubDataReaders(dataEntity, dataEntityCacheGroup, headerOnly, fileMappings, streamMode);
    }

    #endregion

    #region Util & Helper

    public void ResetWatchdogTimer()
    {
        // May load the next reader if the previous one was just exhausted.
        CurrentSubDataReader?.ResetWatchdogTimer();
    }

    /// <summary>
    /// Order: pending items first, then the current sub reader. When a reader is exhausted, its
    /// counts are recorded and the next one is loaded. Returns false only after every reader is
    /// exhausted.
    /// </summary>
    public bool TryRead([MaybeNullWhen(false)] out ILantariaDataItem dataItem)
    {
        // Some data items have to be returned directly
        dataItem = _itemsCreatedForDependentDataEntities.FirstOrDefault();
        if (dataItem != null)
        {
            _itemsCreatedForDependentDataEntities.Remove(dataItem);
            return true;
        }

        while (CurrentSubDataReader != null)
        {
            var subDataReader = CurrentSubDataReader;
            if (subDataReader.TryRead(out dataItem))
            {
                // Data was read, set the progress & return the data item
                SetProgress();

                // For an item of a source with dependents, the source item is queued only if it
                // was requested, and each dependent may add a derived item. If nothing was queued,
                // the loop reads the next item instead of returning.
                if (_dependentDataEntitiesBySourceDataEntityIdentifier != null && _dependentDataEntitiesBySourceDataEntityIdentifier.TryGetValue(dataItem.EntityIdentifier, out var items))
                {
                    if (items.Item2)
                    {
                        _itemsCreatedForDependentDataEntities.Add(dataItem);
                    }

                    ILantariaDataItem? dependantDataItem = null;
                    foreach (var dependantDataEntity in items.Item1)
                    {
                        if (dependantDataEntity.TryCreateItem(dataItem, ref dependantDataItem))
                        {
                            _itemsCreatedForDependentDataEntities.Add(dependantDataItem!);
                        }
                    }

                    // Example: S requested and D1 derives an item, so the pending list is [s, d1].
                    // s is returned now, and d1 comes from the early path on the next call.
                    dataItem = _itemsCreatedForDependentDataEntities.FirstOrDefault();
                    if (dataItem != null)
                    {
                        _itemsCreatedForDependentDataEntities.Remove(dataItem);
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // No data to read, get next reader
                _logger.Debug("Read all items from data reader {0}! Available {1}; Count {2}", subDataReader, subDataReader.NumberOfReadItems, subDataReader.NumberOfAvailableItems);
                // The exhausted reader's counts are credited to its own entity and also to every
                // dependent entity built on it.
                UpdateDecimationInformation(subDataReader.DataEntity.Identifier, subDataReader);

                if (_dependentDataEntitiesBySourceDataEntityIdentifier != null && _dependentDataEntitiesBySourceDataEntityIdentifier.TryGetValue(subDataReader.DataEntity.Identifier, out var sourceDataEntities))
                {
                    sourceDataEntities.Item1.ForEach(e => UpdateDecimationInformation(e.Identifier, subDataReader!));
                }
                // _loadNextReader is still false here, so the property returns the same reader
                // that was just exhausted.
                CurrentSubDataReader!.Dispose();
                _loadNextReader = true;
            }
        }

        // The only place the public totals are published.
        DecimationInformation = _decimationInformation.Values.ToArray();

        dataItem = null;
        return false;
    }

    /// <summary>
    /// Each pass disposes the current reader and flags a reload, so the next check runs the next
    /// factory. Every remaining factory is therefore invoked, and its lock requested, just to
    /// dispose its reader. Dispose errors are logged and do not stop the loop.
    /// </summary>
    public void Dispose()
    {
        while (CurrentSubDataReader != null)
        {
            try
            {
                CurrentSubDataReader?.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Failed to dispose sub data reader!");
            }
            _loadNextReader = true;
        }
    }

    /// <summary>
    /// Looks the entity up by Id in the active configuration. If the identifier's SubId differs
    /// from the entity found, the matching sub entity is returned. The caller drops null results.
    /// </summary>
    private IDataEntity? GetDataEntity(DataEntityCacheGroup dataEntityCacheGroup, ILantariaDataEntityIdentifier dataEntityIdentifier)
    {
        if (dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataEntityIdentifier.Id, out var dataEntity, out _))
        {
            // Optionally get the correct sub data entity
            if (dataEntityIdentifier.SubId != dataEntity.Identifier.SubId)
            {
                // An identifier whose SubId matches the entity found returns that entity
                // unchanged.
                dataEntity = dataEntity.GetSubDataEntity<IDataEntity>(dataEntityIdentifier.SubId);
            }
        }
        else
        {
            _logger.Error("Required data entity was not found!");
        }
        return dataEntity;
    }

    /// <summary>
    /// For each file-read entity, builds its constraint set and time ranges, then queues one
    /// factory per file-version group.
    /// </summary>
    private void InitializeSubDataReaders(DataFilter filter, bool headerOnly, DataEntityCacheGroup dataEntityCacheGroup, IHdDataFilesMapping dataFilesMapping)
    {
        // Absolute and relative time constraints are left out here; the time window reaches the
        // readers through the time ranges instead.
        var constraint = filter.Constraints.Except(filter.Constraints.OfType<AbsoluteTimeConstraint>()).Except(filter.Constraints.OfType<RelativeTimeConstraint>());

        filter.TryGetDataFilterTimeRanges(out var timeRange);

        foreach (var dataEntity in _dataEntitiesToReadFromFiles)
        {
            // Update constraints with the dependant constraints
            if (!filter.DataEntityConstraints.TryGetValue(dataEntity.Identifier, out var constraints))
            {
                constraints = new List<IDataFilterConstraint>();
                // The new list is stored on the caller's filter, so constraints copied from
                // dependents stay visible there afterwards.
                filter.DataEntityConstraints[dataEntity.Identifier] = constraints;

                if (_dependentDataEntitiesBySourceDataEntityIdentifier!.TryGetValue(dataEntity.Identifier, out var dependantInformation))
                {
                    foreach (var dependantDataEntityConstraints in dependantInformation.Item1)
                    {
                        // The to be read constraints can not be read, as there are no constraints existing
                        // for the requested data entity -> so a data reader should be created for all data
                        if (filter.DataEntityConstraints.ContainsKey(dependantDataEntityConstraints.Identifier))
                        {
                            foreach (var dependantFilterConstraint in filter.DataEntityConstraints[dependantDataEntityConstraints.Identifier])
                            {
                                constraints.Add(dependantFilterConstraint);
                            }
                        }
                    }
                }
            }

            // A copy, so the general constraints added below do not change the list stored on the
            // filter.
            var readerConstraints = new List<IDataFilterConstraint>(constraints);

            foreach (var filterConstraint in constraint)
            {
                var create = false;

                // A general prioritization constraint is not added when the list already contains
                // one, so one that came earlier, from the entity's own list or the general list,
                // is kept.
                if (filterConstraint is PrioritizationConstraint &&
                    readerConstraints.OfType<PrioritizationConstraint>().Any())
                {
                    create = true;
                }

                if (!create)
                {
                    readerConstraints.Add(filterConstraint);
                }
            }

            var readerTimeRanges = new List<TimeRange>();
            IEnumerable<TimeRange>? selectedTimeRanges = timeRange;

            foreach (var dateTimePrioritizationConstraint in readerConstraints.OfType<DateTimePrioritizationConstraint>())
            {
                if ((dateTimePrioritizationConstraint.RangeStart != null ||
                    dateTimePrioritizationConstraint.RangeEnd != null))
                {
                    // An open side keeps its extreme value. Example: a constraint with only
                    // RangeEnd set yields [DateTime.MinValue, RangeEnd].
                    var timeRangeFromPrioritizationConstraint = new TimeRange(DateTime.MinValue, DateTime.MaxValue);

                    if (dateTimePrioritizationConstraint.RangeStart != null)
                    {
                        timeRangeFromPrioritizationConstraint.Min = dateTimePrioritizationConstraint.RangeStart.Value;
                    }

                    if (dateTimePrioritizationConstraint.RangeEnd != null)
                    {
                        timeRangeFromPrioritizationConstraint.Max = dateTimePrioritizationConstraint.RangeEnd.Value;
                    }

                    readerTimeRanges.Add(timeRangeFromPrioritizationConstraint);
                }
            }

            if (readerTimeRanges.Any())
            {
                // Ranges from prioritization constraints replace the filter's time ranges for this
                // entity only.
                selectedTimeRanges = readerTimeRanges;
            }

            // The array is captured by the queued getters, so later changes to selectedTimeRanges do
            // not affect readers that are already queued.
            var entityTimeRanges = selectedTimeRanges?.ToArray();

            // Create sub data readers and add them to the queue
            if (dataFilesMapping.TryGetFilesMappingsByEntity(dataEntity.Id, out var fileMappings))
            {
                // The group key is the file version passed to the reader. The flag is true when a
                // MostRecentConstraint is among this entity's constraints.
                foreach (var hdFileMappingsGroup in global::ch.AlraBex.Lantaria.DataRepository.Hd.HdDataReader.GetHdFileMappingsByVersion(fileMappings, readerConstraints.OfType<MostRecentConstraint>().Any()))
                {
                    // The lock is created when the factory runs, not now. A false result turns
                    // into null, which makes the property move on to the next factory.
                    _subReaderGetter.Enqueue(() => !TryCreateDataFileReader(dataEntity, hdFileMappingsGroup.Key, dataEntityCacheGroup, _filesLocker?.CreateLock(new DataLockIdentifier(dataEntity.Id)),
                        hdFileMappingsGroup, headerOnly, entityTimeRanges, readerConstraints, _streamMode, out var subReader) ? null : subReader);
                }
            }
        }

        // Taken after all entities are queued, so progress covers the whole read.
        _numberOfSubReader = _subReaderGetter.Count;
    }

    private void InitializeSubDataReaders(IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
        bool headerOnly, IEnumerable<IHdFileMapping> dataFilesMappings, FileArchiveStreamMode streamMode)
    {
        // No constraints here, so the most-recent flag is always false.
        foreach (var hdFileMappingsGroup in global::ch.AlraBex.Lantaria.DataRepository.Hd.HdDataReader.GetHdFileMappingsByVersion(dataFilesMappings, false))
        {
            _subReaderGetter.Enqueue(() => !TryCreateDataFileReader(dataEntity, hdFileMappingsGroup.Key, dataEntityCacheGroup, _filesLocker?.CreateLock(new DataLockIdentifier(dataEntity.Id)),
                hdFileMappingsGroup, headerOnly, null, null, streamMode, out var subReader) ? null : subReader);
        }

        _numberOfSubReader = _subReaderGetter.Count;
    }

    /// <summary>
    /// Requires a non-empty set of mappings that all share one file type. It then needs a package
    /// access for the entity's package and exactly one definition supporting the entity.
    /// SingleOrDefault throws if several match. Returns false when no access or no supporting
    /// definition exists.
    /// </summary>
    private bool TryCreateDataFileReader(IDataEntity dataEntity, Version fileVersion,
        DataEntityCacheGroup dataEntityCacheGroup, IFilesLock? filesLock,
        IEnumerable<IHdFileMapping> fileMappings, bool headerOnly,
        IEnumerable<TimeRange>? timeRanges, IEnumerable<IDataFilterConstraint>? filterConstraint,
        FileArchiveStreamMode streamMode, [MaybeNullWhen(false)] out IHdDataFilesReader dataFileReader)
    {
        if (!fileMappings.Any())
        {
            throw new ArgumentException("No file is available to create a reader!", nameof(fileMappings));
        }

        var fileTypeIdentifier = fileMappings.First().FileTypeIdentifier;

        if (fileMappings.Any(m => !Equals(m.FileTypeIdentifier, fileTypeIdentifier)))
        {
            throw new ArgumentException("There are file mappings with different file type identifiers!", nameof(fileMappings));
        }

        // Create a sub data reader for this version
        var packageAccess = _packageAccesses.FirstOrDefault(a => a.Package.Equals(dataEntity.Package));

        // Find a version of the protocol the reader can understand
        if (packageAccess != null && packageAccess.AvailableDataFilesDefinitionByDataType.TryGetValue(dataEntity.DataType, out var availableVersions))
        {
            var availableVersion = availableVersions.SingleOrDefault(d => d.IsSupported(dataEntity));

            if (availableVersion != null)
            {
                // A null constraint set is passed on as an empty collection.
                dataFileReader = packageAccess.CreateReader(fileTypeIdentifier, dataEntity.DataType, fileVersion, fileMappings, _filesArchive!, filesLock!,
                                                            availableVersion.VersionInfos[fileVersion].FileHeaderInformation, dataEntity, dataEntityCacheGroup,
                                                            timeRanges, headerOnly, streamMode, [.. filterConstraint ?? []]);
                return true;
            }
        }

        dataFileReader = null;
        return false;
    }

    /// <summary>
    /// Adds the reader's read count to DecimatedCount and its available count to UndecimatedCount,
    /// and sticks the limit flag once any reader hit it. Example: readers with 100 of 400 and 50 of
    /// 50 give decimated 150 and undecimated 450.
    /// </summary>
    private void UpdateDecimationInformation(ILantariaDataEntityIdentifier dataEntityIdentifier, IHdDataFilesReader subDataReader)
    {
        if (!_decimationInformation.TryGetValue(dataEntityIdentifier, out var information))
        {
            information = new DecimationInformation(dataEntityIdentifier, 0, 0, false);
            _decimationInformation.Add(dataEntityIdentifier, information);
        }

        information.DecimatedCount += subDataReader.NumberOfReadItems;
        information.UndecimatedCount += subDataReader.NumberOfAvailableItems;
        information.MaximumNumberOfItemsReached |= subDataReader.MaximumNumberOfItemsReached;
    }

    private void SetProgress()
    {
        // Integer percentage of factories already dequeued: with 4 factories and 1 dequeued this
        // gives 25. It reaches 100 as soon as the last factory is taken, while that reader is
        // still being read. It is never reached with zero factories, because TryRead then has no
        // reader to call it.
        var progress = (_numberOfSubReader - _subReaderGetter.Count) * 100 / _numberOfSubReader;
        if (progress != _currentProgress)
        {
            _currentProgress = progress;
            NotifyProgressChanged(_currentProgress);
        }
    }

    private void NotifyProgressChanged(int progressPercentage)
    {
        // The sender is this reader, and no user state is attached.
        ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(progressPercentage, null));
    }

    #endregion
}
