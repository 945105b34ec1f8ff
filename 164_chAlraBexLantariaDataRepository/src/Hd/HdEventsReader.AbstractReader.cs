using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// This class allows to read any kind of event files.
  /// </summary>
  public abstract class HdEventsReader : IHdEventsReader
  {
    //
    // Members.
    //
    /// <summary>
    /// Logger
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(52443));
    /// <summary>
    /// The optional files locker to use to indicate the files used during reading process.
    /// </summary>
    private readonly IFilesLocker<EventLockIdentifier> _filesLocker;
    /// <summary>
    /// The <see cref="EventEntityCacheGroup"/> instance to use to retrieve <see cref="ILantariaEventEntity"/>.
    /// </summary>
    private readonly EventEntityCacheGroup _eventEntityCacheGroup;
    /// <summary>
    /// Archive manager.
    /// </summary>
    private readonly IFilesArchive _filesArchive;
    /// <summary>
    /// Object to use to know where <see cref="ILantariaEventEntity"/> and all events are stored into files.
    /// </summary>
    private readonly IHdEventsFilesMapping _eventsFilesMapping;
    /// <summary>
    /// A collection containing all <see cref="IFileReader{T}" /> to use to read Events.
    /// </summary>
    private readonly List<IEventsFileReader> _dataReaders = new(); // This collection is used to dispose all sub-readers.
    /// <summary>
    /// A collection containing all <see cref="IFileReader{T}" /> still to use to read Events.
    /// </summary>
    private readonly List<IEventsFileReader> _remainingDataReadersToUse; // A reader is removed from this collection when it has read all its items.
    /// <summary>
    /// The number of items to read.
    /// </summary>
    private readonly long _numberOfItemsToLoad;
    /// <summary>
    /// The most recent filter to use.
    /// </summary>
    private readonly MostRecentConstraint _mostRecentConstraint;
    /// <summary>
    /// The current timestamp of the <see cref="ILantariaEventItem"/> to read.
    /// </summary>
    private DateTime? _currentEventItemTimestamp;
    /// <summary>
    /// Indicate the number of items read on the file(s).
    /// </summary>
    private long _numberOfLoadedItems;
    //
    // Constructors.
    //
    /// <summary>
    /// Build an instance of <see cref="HdEventsReader"/>.
    /// </summary>
    /// <param name="filesLocker">The optional <see cref="IFilesLocker{TIdentifier}"/> to use to indicate the files used during reading process.</param>
    /// <param name="eventEntityCacheGroup">The <see cref="EventEntityCacheGroup"/> to use to retrieve <see cref="ILantariaEventEntity"/>.</param>
    /// <param name="filter">The <see cref="EventFilter"/> to filter events data to read.</param>
    /// <param name="filesArchive">The files archive manager to use if some historical data are located outside the specified period.</param>
    /// <param name="eventsFilesMapping">The <see cref="IHdEventsFilesMapping"/> instance to use to retrieve mapping.</param>
    protected HdEventsReader(IFilesLocker<EventLockIdentifier> filesLocker, EventEntityCacheGroup eventEntityCacheGroup, EventFilter filter, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping)
    {
      _ = filter ?? throw new ArgumentNullException(global::StringTable.Get(51036));

      _filesLocker = filesLocker;
      _eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(global::StringTable.Get(50956));
      _filesArchive = filesArchive ?? throw new ArgumentNullException(global::StringTable.Get(50966));
      _eventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(global::StringTable.Get(50977));

      _remainingDataReadersToUse = GetSubDataReaders(filter);
      _dataReaders.AddRange(_remainingDataReadersToUse);

      _mostRecentConstraint = filter.Constraints.OfType<MostRecentConstraint>().FirstOrDefault();
      // With no MostRecentConstraint the count limit is -1, which means unlimited.
      _numberOfItemsToLoad = _mostRecentConstraint?.Count ?? -1;

      // Remove remaining data readers with no item in file, and init current timestamp on the first item in file.
      foreach (IEventsFileReader subReader in _remainingDataReadersToUse.ToArray())
      {
        try
        {
          // This first TryRead primes each sub-reader so that its CurrentItem holds the first
          // item. The merge below compares only CurrentItem values. A reader that yields nothing
          // is disposed and dropped here, so every reader left in the list starts with a non-null
          // CurrentItem.
          if (!subReader.TryRead(out _))
          { // No event item found.
            subReader.Dispose();
            _remainingDataReadersToUse.Remove(subReader);
          }
        }
        catch (Exception)
        { // Can't init sub-reader... discard it.
          subReader.Dispose();
          _remainingDataReadersToUse.Remove(subReader);
        }
      }

      // Init current timestamp on the first item in file.
      UpdateCurrentTimestamp();
    }

    /// <summary>
    /// Build an instance of <see cref="HdEventsReader"/>.
    /// </summary>
    /// <param name="filesLocker">The optional <see cref="IFilesLocker{TIdentifier}"/> to use to indicate the files used during reading process.</param>
    /// <param name="eventEntityCacheGroup">The <see cref="EventEntityCacheGroup"/> to use to retrieve <see cref="ILantariaEventEntity"/>.</param>
    /// <param name="fileMappingsToRead">The collection of file mappings from which data have to be read.</param>
    /// <param name="filesArchive">The files archive manager to use if some historical data are located outside the specified period.</param>
    /// <param name="eventsFilesMapping">The <see cref="IHdEventsFilesMapping"/> instance to use to retrieve mapping.</param>
    protected HdEventsReader(IFilesLocker<EventLockIdentifier> filesLocker, EventEntityCacheGroup eventEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappingsToRead, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping)
    {
      if (fileMappingsToRead == null) { throw new ArgumentNullException(global::StringTable.Get(50849)); }
      // An empty set of mappings is rejected up front rather than producing a reader that is empty
      // from the start.
      if (!fileMappingsToRead.Any()) { throw new ArgumentException(global::StringTable.Get(50849)); }

      _filesLocker = filesLocker;
      _eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(global::StringTable.Get(50799));
      _filesArchive = filesArchive ?? throw new ArgumentNullException(global::StringTable.Get(50801));
      _eventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(global::StringTable.Get(50700));

      _remainingDataReadersToUse = GetSubDataReaders(fileMappingsToRead);
      _dataReaders.AddRange(_remainingDataReadersToUse);
      _numberOfItemsToLoad = -1;

      // Remove remaining data readers with no item in file, and init current timestamp on the first item in file.
      try
      {
        foreach (IEventsFileReader subReader in _remainingDataReadersToUse.ToArray())
        {
          if (!subReader.TryRead(out _))
          { // No event item found.
            subReader.Dispose();
            _remainingDataReadersToUse.Remove(subReader);
          }
        }
      }
      catch (Exception)
      { // Release every created sub-reader before propagating the error.
        Dispose();
        throw;
      }

      // Init current timestamp on the first item in file.
      UpdateCurrentTimestamp();
    }

    public bool TryRead(out ILantariaEventItem eventItem)
    {
      if (_remainingDataReadersToUse.All(r => r.CurrentItem == null))
      {
        eventItem = null;
        return false;
      }
      // A value of -1 means no count limit. With MostRecentConstraint(N), reading stops after N
      // items have been returned across all files.
      if (_numberOfItemsToLoad != -1 && _numberOfLoadedItems >= _numberOfItemsToLoad)
      {
        eventItem = null;
        return false;
      }
      // The timestamp is null only when no readers remain.
      if (!_currentEventItemTimestamp.HasValue)
      {
        eventItem = null;
        return false;
      }

      // Search the data reader with the current event
      IEventsFileReader dataReader = _remainingDataReadersToUse.First(r => r.CurrentItem != null && r.CurrentItem.TimeStamp == _currentEventItemTimestamp.Value);
      eventItem = dataReader.CurrentItem;
      _numberOfLoadedItems++;

      // The item is captured before the reader advances. A reader is removed as soon as it runs
      // out, so every remaining reader still has a current item when UpdateCurrentTimestamp takes
      // its Min or Max.
      if (!dataReader.TryRead(out _))
      { // Reader has read all its data, discard it from reading sequence.
        _remainingDataReadersToUse.Remove(dataReader);
      }
      UpdateCurrentTimestamp();
      return true;
    }

    public void Dispose()
    {
      // The disposal list keeps every reader that was created, including those already dropped
      // from the merge, so all of them are disposed here.
      foreach (IEventsFileReader reader in _dataReaders)
      {
        try
        {
          reader.Dispose();
        }
        catch (Exception e)
        {
          _logger.Error(e, global::StringTable.Get(50705));
        }
      }
      _dataReaders.Clear();
      _remainingDataReadersToUse.Clear();
    }

    private List<IEventsFileReader> GetSubDataReaders(EventFilter filter)
    {
      List<ILantariaEventEntityIdentifier> entityIds = new(filter.EntityIdentifiers.ToList());
      // ToArray snapshots the unknown entities so that entityIds can be modified inside the loop.
      // An entity that is missing from the active configuration is logged and skipped.
      foreach (ILantariaEventEntityIdentifier entityId in entityIds.Where(e => !_eventEntityCacheGroup.TryGetEntityFromActiveConfiguration(e.DefinitionId, e.ConfigurationNodeId, out _, out _)).ToArray())
      {
        entityIds.Remove(entityId);
        _logger.Error(global::StringTable.Get(50636));
      }

      List<IEventsFileReader> dataReaders = new();
      AbsoluteTimeConstraint absoluteTimeConstraint = filter.Constraints.OfType<AbsoluteTimeConstraint>().FirstOrDefault();
      RelativeTimeConstraint relativeTimeConstraint = filter.Constraints.OfType<RelativeTimeConstraint>().FirstOrDefault();
      Dictionary<IHdFileMapping, List<ILantariaEventEntityIdentifier>> entityIdsByMapping = new();
      foreach (ILantariaEventEntityIdentifier entityId in entityIds)
      {
        if (_eventsFilesMapping.TryGetFilesMappings(entityId.ConfigurationNodeId, entityId.DefinitionId, out IEnumerable<IHdFileMapping> fileMappings))
        {
          foreach (IHdFileMapping fileMapping in fileMappings)
          {
            if (!entityIdsByMapping.TryGetValue(fileMapping, out List<ILantariaEventEntityIdentifier> eventEntityIdentifiers))
            {
              eventEntityIdentifiers = new List<ILantariaEventEntityIdentifier>();
              entityIdsByMapping.Add(fileMapping, eventEntityIdentifiers);
            }
            eventEntityIdentifiers.Add(entityId);
          }
        }
      }

      IEnumerable<TimeRange> timeRanges = null;
      if (absoluteTimeConstraint != null)
      {
        TimeRange[] filterPeriods = absoluteTimeConstraint.Periods.ToArray();
        // If the absolute constraint has no periods, timeRanges stays null, just as when there is
        // no time constraint at all.
        if (filterPeriods.Any()) { timeRanges = filterPeriods; }
      }
      else if (relativeTimeConstraint != null)
      {
        // The relative window ends at ToDate, or at the current time if ToDate is not set. For
        // example, a duration of 1 h and a current time of 12:00 give the window 11:00 to 12:00.
        DateTime now = relativeTimeConstraint.ToDate ?? LantariaEnvironment.Instance.Now;
        DateTime from = now - relativeTimeConstraint.Duration;
        timeRanges = new[] { new TimeRange(from, now) };
      }
      // The time and count constraints are consumed here and by the merge, so they are removed
      // before the rest go to the file readers. Any null entries in the exclusion array match
      // nothing.
      IEnumerable<IEventFilterConstraint> filterConstraints = filter.Constraints.Except(new IEventFilterConstraint[] { absoluteTimeConstraint, relativeTimeConstraint, _mostRecentConstraint });

      // One reader is created per file type. Entities mapped to several files of the same type are
      // deduplicated, so each entity is passed to that reader once.
      foreach (IGrouping<Guid, KeyValuePair<IHdFileMapping, List<ILantariaEventEntityIdentifier>>> fileMappingsByFileType in entityIdsByMapping.GroupBy(p => p.Key.FileTypeIdentifier))
      {
        IEnumerable<ILantariaEventEntityIdentifier> eventEntityIdentifiers = fileMappingsByFileType.SelectMany(p => p.Value).Distinct();
        if (TryCreateFileReader(eventEntityIdentifiers, fileMappingsByFileType.Select(m => m.Key), timeRanges, out IEventsFileReader eventsFileReader, filterConstraints.ToArray()))
        {
          dataReaders.Add(eventsFileReader);
        }
      }

      return dataReaders;
    }
    private List<IEventsFileReader> GetSubDataReaders(IEnumerable<IHdFileMapping> fileMappingsToRead)
    {
      List<IEventsFileReader> dataReaders = new();
      // The whole representable time span is read, so no file content is excluded by time.
      IEnumerable<TimeRange> timeRanges = new[] { new TimeRange(DateTime.MinValue, DateTime.MaxValue) };
      foreach (IGrouping<Guid, IHdFileMapping> fileMappingsByFileType in fileMappingsToRead.GroupBy(f => f.FileTypeIdentifier))
      {
        if (TryCreateFileReader(null, fileMappingsByFileType, timeRanges, out IEventsFileReader eventsFileReader))
        {
          dataReaders.Add(eventsFileReader);
        }
      }
      return dataReaders;
    }
    private bool TryCreateFileReader(IEnumerable<ILantariaEventEntityIdentifier> entityIdentifiers, IEnumerable<IHdFileMapping> fileMappings, IEnumerable<TimeRange> timeRanges, out IEventsFileReader eventsReader, params IEventFilterConstraint[] filterConstraints)
    {
      // All mappings handed to one reader must share a single file type, because only one reader
      // builder is chosen.
      if (!fileMappings.Any()) { throw new ArgumentException(global::StringTable.Get(50568), global::StringTable.Get(50599)); }
      Guid fileTypeIdentifier = fileMappings.First().FileTypeIdentifier;
      if (fileMappings.Any(m => m.FileTypeIdentifier != fileTypeIdentifier)) { throw new ArgumentException(global::StringTable.Get(50532), global::StringTable.Get(50599)); }

      // A null entity list means the reader is not restricted to particular entities. This is the
      // path used by the mapping-based constructor. An empty list produces no reader.
      if (entityIdentifiers == null || entityIdentifiers.Any())
      { // Create file reader to use to read required events.
        IEnumerable<EventLockIdentifier> locksIdentifiers = HdEventsProvider.GetLockIdentifiers(_eventEntityCacheGroup, entityIdentifiers);
        // A lock is requested only when a files locker was supplied, since the locker is optional.
        eventsReader = HdEventsProvider.GetFileReaderBuilder(fileTypeIdentifier).CreateReader(fileMappings, _filesLocker?.CreateLock(locksIdentifiers), entityIdentifiers, _eventEntityCacheGroup, _filesArchive, timeRanges, filterConstraints);
        return true;
      }
      else
      {
        eventsReader = null;
        return false;
      }
    }
    private void UpdateCurrentTimestamp()
    {
      if (!_remainingDataReadersToUse.Any())
      {
        _currentEventItemTimestamp = null;
      }
      else if (_mostRecentConstraint != null)
      {
        // With a most-recent constraint the largest current timestamp is emitted first, so the
        // output goes newest to oldest. For example, readers at 10:00 and 10:05 give 10:05 first.
        _currentEventItemTimestamp = _remainingDataReadersToUse.Select(r => r.CurrentItem.TimeStamp).Max();
      }
      else
      {
        // Without it the smallest timestamp is emitted first, so events come out in ascending time
        // order across all files.
        _currentEventItemTimestamp = _remainingDataReadersToUse.Select(r => r.CurrentItem.TimeStamp).Min();
      }
    }
  }
}
