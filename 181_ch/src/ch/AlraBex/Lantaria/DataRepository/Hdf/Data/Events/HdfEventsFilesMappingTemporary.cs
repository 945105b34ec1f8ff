/*
 * Gives read and write access to the events of an HDF data repository and holds two mappings. The
 * main mapping is loaded or rebuilt through HdfEventsFilesMappingFactory; the temporary mapping is
 * fresh and sits over an emptied "Temp" directory. Readers, counters and the statistics reader are
 * built on the main mapping and the repository's archive, and the purger also receives the
 * temporary mapping. A single events writer is created lazily and shared; callers get it wrapped
 * in NonDisposingHdfEventsWriter, while Dispose here disposes the shared instance and then saves
 * the main mapping's modifications.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

internal sealed class HdfEventsFilesMappingTemporary : HdEventsAccess<IHdfEventsWriter>, IHdfEventsAccess
{
    private readonly HdfDataRepository _dataRepository;
    private readonly EventEntityCacheGroup _eventEntityCacheGroup;

    /// <summary>
    /// Created by the first GetWriter call and reused after that. The options and lock choice of
    /// that first call stay in effect for every later call.
    /// </summary>
    private HdfEventsWriter _eventsWriter;
    /// <summary>
    /// Stays null when the factory returns null, for example on a major version mismatch; readers,
    /// counters and writers are then given a null mapping.
    /// </summary>
    private HdEventsFilesMapping _filesMapping;

    public override HdEventsFilesMapping FilesMapping => _filesMapping;

    /// <summary>
    /// Created in the constructor after the main mapping, so the "Temp" directory is cleared each
    /// time an instance is constructed.
    /// </summary>
    public HdEventsFilesMapping TemporaryFilesMapping { get; }

    public override bool SupportsWrite => true;

    public HdfEventsFilesMappingTemporary(HdfDataRepository dataRepository, EventEntityCacheGroup eventEntityCacheGroup, bool enforceFilesMappingReset = false)
        : base(dataRepository)
    {
        _dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
        _eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(nameof(eventEntityCacheGroup));

        if (enforceFilesMappingReset)
        {
            ResetAndInitializeFileMappings();
        }
        else
        {
            InitializeFileMappingsIfNeeded();
        }

        TemporaryFilesMapping = HdfEventsFilesMappingTemporaryFactory.Create(dataRepository.FilesArchive);
    }

    #region Base's Members

    public override IEventsReader GetReader(EventFilter filter, bool callingThreadAlreadyHoldLock = false)
    {
        // FilesMapping is read at call time, so a reader created after
        // ResetAndInitializeFileMappings uses the new mapping.
        return new HdfEventsReader(_eventEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
    }

    public IEventsReader GetReader(System.Collections.Generic.IEnumerable<IHdFileMapping> fileMappingsToRead, bool callingThreadAlreadyHoldLock = false)
    {
        return new HdfEventsReader(_eventEntityCacheGroup, fileMappingsToRead, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock);
    }

    public override long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
    {
        using (var counterReader = new HdfEventsCounter(_eventEntityCacheGroup, filter, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock))
        {
            return counterReader.Count(cancellationToken);
        }
    }

    public override long GetEventsCount(IHdEventsFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
    {
        using (var counterReader = new HdfEventsCounter(fileDefinition, timeRange, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock))
        {
            return counterReader.Count(cancellationToken);
        }
    }

    public long GetEventsCount(System.Collections.Generic.IEnumerable<IHdFileMapping> fileMappings, TimeRange timeRange, CancellationToken cancellationToken = default, bool callingThreadAlreadyHoldLock = false)
    {
        using (var counterReader = new HdfEventsCounter(fileMappings, timeRange, _dataRepository.FilesArchive, FilesMapping, callingThreadAlreadyHoldLock))
        {
            return counterReader.Count(cancellationToken);
        }
    }

    public override IHdEventsStatisticsReader GetStatisticsReader()
    {
        return new HdfEventsStatisticsReader(_dataRepository.FilesArchive, FilesMapping, _eventEntityCacheGroup);
    }

    public Common.PurgeInformation Purge(DataRepositoryContentIdentifier contentIdentifier, TimeRange rangeToPurge)
    {
        // Builds a new purger on each call, with default file options, this instance as its events
        // access, and the temporary mapping.
        return new HdfEventsPurger(FilesMapping, contentIdentifier, rangeToPurge, EventsFileDefinitions,
            _dataRepository.FilesArchive, new HdEventsFileOptions(), this, _eventEntityCacheGroup, TemporaryFilesMapping).Purge();
    }

    public override IHdfEventsWriter GetWriter(IHdEventsFileOptions eventsFileOptions, bool callingThreadAlreadyHoldLock = false)
    {
        // Later calls return the cached writer and ignore their eventsFileOptions and
        // callingThreadAlreadyHoldLock arguments.
        _eventsWriter ??= new HdfEventsWriter(_dataRepository.FilesArchive, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<EventLockIdentifier>.Instance, FilesMapping, _eventEntityCacheGroup, eventsFileOptions);

        return new NonDisposingHdfEventsWriter(_eventsWriter);
    }

    public override IHdfEventsWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
    {
        return GetWriter(new HdEventsFileOptions(), callingThreadAlreadyHoldLock);
    }

    public override void ResetAndInitializeFileMappings()
    {
        // Clearing the field first makes the factory run again, which reloads or rebuilds the
        // mapping and deletes the persisted file. An already created _eventsWriter keeps the
        // mapping it was built with.
        _filesMapping = null;
        InitializeFileMappingsIfNeeded();
    }

    protected override void InitializeFileMappingsIfNeeded()
    {
        _filesMapping ??= HdfEventsFilesMappingFactory.Create(_dataRepository);
    }

    #endregion

    #region Disposable's Members

    public void Dispose()
    {
        // Disposing the writer first means the mapping is saved only after the writer is disposed.
        // The null checks cover a writer that was never requested and a null mapping;
        // TemporaryFilesMapping is not saved here.
        _eventsWriter?.Dispose();
        FilesMapping?.SaveModifications();
    }

    #endregion
}
