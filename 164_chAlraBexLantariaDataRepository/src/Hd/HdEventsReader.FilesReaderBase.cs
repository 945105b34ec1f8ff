/*
 * Abstract base for reading fixed-size event rows from history data files. Each row starts with
 * two Guids (configuration node id, then definition id) and an acknowledgment timestamp; the
 * matching event entity is resolved through the cache group, and the rest of the row goes to the
 * subclass's abstract TryParseAndFilter overload. The constructor can build a lookup of requested
 * events. When no events are requested, any event that resolves in the cache is read. An optional
 * AcknowledgementConstraint taken from the filter constraints decides whether acknowledged or
 * unacknowledged rows pass. A row that fails decoding, resolves to no entity or is rejected yields
 * no item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
 internal abstract class HdEventsFilesReaderBase : HdFilesReader<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventItem>, IHdEventsReader, IHdEventsFileReader, ch.AlraBex.Lantaria.DataRepository.IEventsReader, System.IDisposable
 {
  private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("HdSystemEventsReader<HdSystemEventsReader>");
  private readonly ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup _eventEntityCacheGroup;
  /// <summary>
  /// Requested events keyed by configuration identifier, then configuration node id, then
  /// definition id. It is null when the caller passed no eventsToRetrieve, which means no
  /// restriction on which events are read.
  /// </summary>
  private readonly System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.LantariaConfigurationIdentifier, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity>>> _eventsToRetrieveByConfigurationNodeIdAndDefinitionId;
  /// <summary>
  /// First AcknowledgementConstraint among the filter constraints, or null when there is none; in
  /// that case acknowledgment state never filters rows.
  /// </summary>
  private readonly ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.AcknowledgementConstraint _acknowledgementConstraint;

  /// <summary>
  /// Implemented per event type to decode the remaining row data for an already-resolved entity. It
  /// is called only after the two identifiers and the acknowledgment timestamp have been consumed,
  /// and the caller below discards the number of additional bytes it reports.
  /// </summary>
  protected abstract bool TryParseAndFilter(System.IO.BinaryReader binaryReader, System.IO.BinaryReader variableSizeBinaryReader, System.DateTime timestamp, System.DateTime acknowledgmentTimestamp, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity currentEventEntity, out ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventItem item, out int numberOfAdditionalBytesRead, out bool isFiltered);

  /// <summary>
  /// Returns false, matching the begin/end overload at the end of this class, which throws
  /// NotSupportedException.
  /// </summary>
  protected override bool HasBeginAndEndTimestamps
  {
   get
   {
    return false;
   }
  }

  /// <summary>
  /// The same for every event reader, taken from the shared events header information.
  /// </summary>
  protected override int HeaderSizeInBytes
  {
   get;
  } = ch.AlraBex.Lantaria.DataRepository.Hd.HdFileHeaderInformationProvider.EventsFileHeaderInformation.HeaderSize;

  protected HdEventsFilesReaderBase(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup eventEntityCacheGroup, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.IFilterConstraint[] filterConstraints)
   : base(fileMappings, filesArchive, filesLock, timeRanges, filterConstraints)
  {
   this._eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException("eventEntityCacheGroup");
   // OfType skips constraints of other types, so only the first acknowledgement constraint is
   // honoured and any later ones are ignored.
   this._acknowledgementConstraint = System.Linq.Enumerable.FirstOrDefault<ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.AcknowledgementConstraint>(System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.AcknowledgementConstraint>(filterConstraints));
   // A null eventsToRetrieve leaves the map null, so everything is read. An empty sequence yields
   // an empty map, so every row later fails the lookup and no event is returned.
   if (eventsToRetrieve != null)
   {
    _eventsToRetrieveByConfigurationNodeIdAndDefinitionId = new Dictionary<LantariaConfigurationIdentifier, Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>>();
    foreach (ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier eventToRetrieve in eventsToRetrieve)
    {
     // Resolves the entity for the requested revision and reports which configuration it came
     // from. The map key is therefore the configuration that actually holds the entity, not the
     // requested revision.
     ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity lantariaEventEntity = this._eventEntityCacheGroup.GetEntity(eventToRetrieve.DefinitionId, eventToRetrieve.ConfigurationNodeId, eventToRetrieve.ConfigurationNodeRevision, out var configurationIdentifier);
     if (lantariaEventEntity != null)
     {
      System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity>> entitiesByConfigurationNodeId;
      if (!_eventsToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(configurationIdentifier, out entitiesByConfigurationNodeId))
      {
       entitiesByConfigurationNodeId = new Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>();
       _eventsToRetrieveByConfigurationNodeIdAndDefinitionId.Add(configurationIdentifier, entitiesByConfigurationNodeId);
      }

      System.Collections.Generic.Dictionary<System.Guid, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity> entitiesByDefinitionId;
      if (!entitiesByConfigurationNodeId.TryGetValue(eventToRetrieve.ConfigurationNodeId, out entitiesByDefinitionId))
      {
       entitiesByDefinitionId = new Dictionary<Guid, ILantariaEventEntity>();
       entitiesByConfigurationNodeId.Add(eventToRetrieve.ConfigurationNodeId, entitiesByDefinitionId);
      }

      // Uses the indexer rather than Add, so a duplicate request for the same definition
      // overwrites the earlier entry instead of throwing.
      entitiesByDefinitionId[eventToRetrieve.DefinitionId] = lantariaEventEntity;
     }
     else
     {
      // Unresolvable requests are logged and dropped, and construction still succeeds.
      _logger.Warning($"The event {eventToRetrieve} could not be found in the current and older active configuration. Reading should continue.");
     }
    }
   }
  }

  /// <summary>
  /// Consumes a 16-byte configuration node id, a 16-byte definition id and an 8-byte acknowledgment
  /// timestamp, then hands off to the type-specific overload. Returns true only when that overload
  /// produces an item.
  /// </summary>
  protected override bool TryParseAndFilter(System.IO.BinaryReader binaryReader, System.IO.BinaryReader variableSizeBinaryReader, System.DateTime timestamp, int revision, out ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventItem item, out bool isFiltered)
  {
   isFiltered = false;
   if (!HdHelper.TryDeserializeGuid(binaryReader, out var configurationNodeId))
   {
    _logger.Error($"Loading event definition identifier in events failed. This event will be ignored - Timestamp: {timestamp}, Revision: {revision}.");
    item = null;
    return false;
   }
   // bytesRead tracks how much of the row this method consumed, so the skip at the end can land on
   // the next row.
   int bytesRead = 16;
   if (!HdHelper.TryDeserializeGuid(binaryReader, out var definitionId))
   {
    _logger.Error($"Loading event configuration identifier in event [{timestamp}, {configurationNodeId}, {revision}] failed. This event will be ignored - Timestamp: {timestamp}, Revision: {revision}.");
    item = null;
    return false;
   }
   bytesRead += 16;
   ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity lantariaEventEntity = null;
   // With no requested set, the active configuration is tried first and the revision stored in the
   // row is the fallback, so rows written under an older configuration still resolve.
   if (_eventsToRetrieveByConfigurationNodeIdAndDefinitionId == null)
   {
    this._eventEntityCacheGroup.TryGetEntityFromActiveConfiguration(definitionId, configurationNodeId, out lantariaEventEntity, out var _);
    if (lantariaEventEntity == null)
    {
     lantariaEventEntity = this._eventEntityCacheGroup.GetEntity(definitionId, configurationNodeId, revision, out var _);
    }
   }
   else if (this._eventEntityCacheGroup.GetEntity(definitionId, configurationNodeId, revision, out var configurationIdentifier) != null)
   {
    // With a requested set, the cache lookup only supplies the configuration identifier. The
    // entity used is the one stored at construction, and rows whose configuration, node or
    // definition are not in the map stay unresolved.
    if (_eventsToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(configurationIdentifier, out var entitiesByConfigurationNodeId) && entitiesByConfigurationNodeId.TryGetValue(configurationNodeId, out var entitiesByDefinitionId))
    {
     entitiesByDefinitionId.TryGetValue(definitionId, out lantariaEventEntity);
    }
   }
   // An unresolved entity goes straight to returning false with no item.
   if (lantariaEventEntity != null)
   {
    bool isAcknowledgmentTimestampRead = HdHelper.TryDeserializeDateTime(binaryReader, out var acknowledgmentTimestamp);
    if (!isAcknowledgmentTimestampRead)
    {
     _logger.Error($"Deserialization of acknowledgement timestamp failed for event {configurationNodeId} at {timestamp}.");
    }
    // Counted even when deserialization failed, so the skip below still uses the full prefix
    // length.
    bytesRead += 8;
    if (isAcknowledgmentTimestampRead)
    {
     // Passes when there is no constraint, when the row is unacknowledged (default timestamp) and
     // unacknowledged events are wanted, or when it is acknowledged and acknowledged events are
     // wanted. For example, an acknowledged row checked against a constraint with only
     // NotAcknowledged set falls through to the skip.
     if (this._acknowledgementConstraint == null || (acknowledgmentTimestamp.Equals(default(DateTime)) && this._acknowledgementConstraint.NotAcknowledged) || (!acknowledgmentTimestamp.Equals(default(DateTime)) && this._acknowledgementConstraint.Acknowledged))
     {
      return TryParseAndFilter(binaryReader, variableSizeBinaryReader, timestamp, acknowledgmentTimestamp, lantariaEventEntity, out item, out _, out isFiltered);
     }
    }
    // Moves past the unread rest of the row: RowSize minus the consumed prefix, minus 8 more
    // bytes. With bytesRead at 40 this skips RowSize - 48 bytes, the same amount
    // HdSystemEventsFilterer skips per row.
    binaryReader.BaseStream.Seek(RowSize - 8 - bytesRead, SeekOrigin.Current);
   }
   item = null;
   return false;
  }

  /// <summary>Logs the row parse error.</summary>
  /// <param name="logger">The logger.</param>
  /// <param name="timestamp">The timestamp.</param>
  /// <param name="eventEntity">The event entity.</param>
  /// <exception cref="T:System.ArgumentNullException">
  /// logger
  /// or
  /// eventEntity.
  /// </exception>
  protected void LogRowParseError(ch.AlraBex.Lantaria.Logger logger, System.DateTime timestamp, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity eventEntity)
  {
   if (logger == null)
   {
    throw new System.ArgumentNullException("logger");
   }
   if (eventEntity == null)
   {
    throw new System.ArgumentNullException("eventEntity");
   }
   // Only the entity's configuration node id is logged, not its definition id.
   logger.Error($"Loading event data failed. Timestamp: {timestamp}, Configuration Id: {eventEntity.Identifier.ConfigurationNodeId}.");
  }

  /// <summary>
  /// Event rows are not read with a begin/end timestamp pair, as HasBeginAndEndTimestamps states,
  /// so this overload always throws.
  /// </summary>
  protected override bool TryParseAndFilter(System.IO.BinaryReader binaryReader, System.IO.BinaryReader variableSizeBinaryReader, System.DateTime beginTimestamp, System.DateTime endTimestamp, int revision, out ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventItem item, out bool isFiltered)
  {
   throw new System.NotSupportedException();
  }
 }
}
