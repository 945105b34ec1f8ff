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
  /// This class allows to retrieve the time range of the events stored into any kind of event files.
  /// </summary>
  public abstract class HdEventsStatisticsReader : IHdEventsStatisticsReader
  {
    /// <summary>
    /// Logger
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(61527));

    //
    // Members.
    //
    /// <summary>
    /// The files locker to use to indicate the files used during reading process.
    /// </summary>
    private readonly IFilesLocker<EventLockIdentifier> _filesLocker;
    /// <summary>
    /// Archive manager.
    /// </summary>
    private readonly IFilesArchive _filesArchive;
    /// <summary>
    /// Object to use to know where <see cref="ILantariaEventEntity"/> and all events are stored into files.
    /// </summary>
    private readonly IHdEventsFilesMapping _eventsFilesMapping;
    /// <summary>
    /// The <see cref="EventEntityCacheGroup"/> instance to use to retrieve <see cref="ILantariaEventEntity"/>.
    /// </summary>
    private readonly EventEntityCacheGroup _eventEntityCacheGroup;

    //
    // Constructor(s).
    //
    /// <summary>
    /// Build an instance of <see cref="HdEventsStatisticsReader"/>.
    /// </summary>
    /// <param name="filesLocker">The <see cref="IFilesLocker{TIdentifier}"/> to use to indicate the files used during reading process.</param>
    /// <param name="filesArchive">The files archive manager to use if some historical data are located outside the specified period.</param>
    /// <param name="eventsFilesMapping">The <see cref="IHdEventsFilesMapping"/> instance to use to retrieve mapping.</param>
    /// <param name="eventEntityCacheGroup">The <see cref="EventEntityCacheGroup"/> instance to use to retrieve <see cref="ILantariaEventEntity"/>.</param>
    protected HdEventsStatisticsReader(IFilesLocker<EventLockIdentifier> filesLocker, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, EventEntityCacheGroup eventEntityCacheGroup)
    {
      // Unlike the events reader, this class requires a files locker because it always creates a
      // lock.
      _filesLocker = filesLocker ?? throw new ArgumentNullException(global::StringTable.Get(50283));
      _filesArchive = filesArchive ?? throw new ArgumentNullException(global::StringTable.Get(50197));
      _eventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(global::StringTable.Get(50208));
      _eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(global::StringTable.Get(51439));
    }

    public bool TryGetEventsTimeRange(IHdEventsFileDefinition fileDefinition, TimeRange inputTimeRange, out TimeRange availableEventsTimeRange)
    {
      // The range starts inverted, with Min at MaxValue and Max at MinValue, as a sentinel. The
      // first timestamp found replaces both bounds.
      availableEventsTimeRange = new TimeRange(DateTime.MaxValue, DateTime.MinValue);

      if (_eventsFilesMapping.TryGetFilesMappings(fileDefinition.FileContentIdentifier.Identifier, out IEnumerable<IHdFileMapping> fileMappings))
      {
        // Two single-item queries are used: the newest event gives one end of the range and the
        // oldest event gives the other.
        MostRecentConstraint mostRecentConstraint = new MostRecentConstraint(1);
        OldestConstraint oldestConstraint = new OldestConstraint(1, false);
        IEventsFileReader eventsFilesReader = null;

        try
        {
          if (TryCreateEventsFileReader(fileMappings, fileDefinition, inputTimeRange, out eventsFilesReader, mostRecentConstraint))
          {
            if (eventsFilesReader.TryRead(out ILantariaEventItem eventItem))
            {
              UpdateTimeRange(availableEventsTimeRange, eventItem.TimeStamp);
            }
          }
        }
        finally
        {
          // Each reader is disposed right after its query, which releases its file lock before the
          // second reader is created.
          eventsFilesReader?.Dispose();
        }

        try
        {
          if (TryCreateEventsFileReader(fileMappings, fileDefinition, inputTimeRange, out eventsFilesReader, oldestConstraint))
          {
            if (eventsFilesReader.TryRead(out ILantariaEventItem eventItem))
            {
              UpdateTimeRange(availableEventsTimeRange, eventItem.TimeStamp);
            }
          }
        }
        finally
        {
          eventsFilesReader?.Dispose();
        }
      }

      // The result is true only if at least one event was found. Otherwise both sentinel bounds
      // are still untouched.
      return availableEventsTimeRange.Min != DateTime.MaxValue && availableEventsTimeRange.Max != DateTime.MinValue;
    }
    public void Dispose()
    { }

    private bool TryCreateEventsFileReader(IEnumerable<IHdFileMapping> fileMappings, IHdEventsFileDefinition fileDefinition, TimeRange timeRange, out IEventsFileReader eventsFilesReader, params IEventFilterConstraint[] filterConstraints)
    {
      HashSet<LantariaEventType> lantariaEventTypes = new HashSet<LantariaEventType>();
      foreach (IHdFileMapping fileMapping in fileMappings)
      {
        if (_eventsFilesMapping.TryGetEventType(fileMapping, out LantariaEventType eventType))
        {
          lantariaEventTypes.Add(eventType);
        }
        else
        {
          // A mapping with no known event type is only logged. It is still passed to the reader,
          // but it contributes no lock identifier.
          _logger.Error(global::StringTable.Get(61607) + fileMapping + global::StringTable.Get(61514));
        }
      }

      EventLockIdentifier[] locks = lantariaEventTypes.Select(HdEventsProvider.GetLockIdentifier).ToArray();
      eventsFilesReader = HdEventsProvider.GetFileReaderBuilder(fileDefinition.FileContentIdentifier.Identifier).CreateReader(fileMappings, _filesLocker.CreateLock(locks), null, _eventEntityCacheGroup, _filesArchive, new[] { timeRange }, filterConstraints);
      return true;
    }
    private static void UpdateTimeRange(TimeRange timeRange, DateTime timestamp)
    {
      // The bounds are updated in place on the given range object. For example, after the first
      // timestamp at 09:00, both Min and Max become 09:00.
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
