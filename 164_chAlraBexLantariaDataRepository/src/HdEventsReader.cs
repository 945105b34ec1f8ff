/*
 * Reads fixed-size event rows from HD event files and turns each row into an event item, leaving
 * the row layout after its leading fields to derived classes. The constructor resolves the
 * requested events through the entity cache into a nested lookup keyed by configuration
 * identifier, configuration node id and definition id. For each row, the single-timestamp parse
 * reads two GUIDs, resolves the event entity, reads the acknowledgement timestamp and applies any
 * acknowledgement constraint. Only then does it hand the row to the abstract overload. Rows that
 * are not handed over are skipped with a seek, so the next row starts in the right place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository
{
    internal abstract class HdEventsReader: HdFileReader<ILantariaEventItem>, IHdEventsReader, IEventsReader, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(49823));

        private readonly EventEntityCacheGroup _eventEntityCacheGroup;
        private readonly Dictionary<LantariaConfigurationIdentifier, Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>>
            _eventsToRetrieveByConfigurationNodeIdAndDefinitionId;
        private readonly AcknowledgementConstraint _acknowledgementConstraint;

        protected override int HeaderSizeInBytes { get; } = HdFileHeaderInformationProvider.EventsFileHeaderInformation.HeaderSize;
        /// <summary>
        /// Event rows carry one timestamp, so the begin/end overload at the end of the class throws
        /// NotSupportedException.
        /// </summary>
        protected override bool HasBeginAndEndTimestamps { get { return false; } }
        /// <summary>
        /// Receives the row with its entity and acknowledgement timestamp already resolved. The
        /// caller discards numberOfAdditionalBytesRead and does not seek afterwards, so the stream
        /// position after this call is left to the implementation.
        /// </summary>
        protected abstract bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime timestamp, DateTime acknowledgmentTimestamp,
            ILantariaEventEntity currentEventEntity, out ILantariaEventItem item, out int numberOfAdditionalBytesRead, out bool isFiltered);

        protected HdEventsReader(IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup,
            IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IEnumerable<TimeRange> timeRanges, params IFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, timeRanges, filterConstraints)
        {
            _eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(global::StringTable.Get(54942));
            // Only the first AcknowledgementConstraint is used; without one the field stays null
            // and no acknowledgement filtering happens.
            _acknowledgementConstraint = filterConstraints.OfType<AcknowledgementConstraint>().FirstOrDefault();
            // A null sequence leaves the lookup null, which lets parsing accept any event the
            // cache can resolve. An empty sequence gives an empty lookup, so no row resolves and
            // every row is skipped.
            if (eventsToRetrieve != null)
            {
                _eventsToRetrieveByConfigurationNodeIdAndDefinitionId = new Dictionary<LantariaConfigurationIdentifier, Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>>();
                foreach (var selectedEvent in eventsToRetrieve)
                {
                    // The configuration identifier returned here becomes the outer key. Parsing
                    // derives it again from each row's definition id, node id and revision, so the
                    // keys match.
                    var eventEntity = _eventEntityCacheGroup.GetEntity(selectedEvent.DefinitionId, selectedEvent.ConfigurationNodeId,
                        selectedEvent.ConfigurationNodeRevision, out var configurationIdentifier);
                    if (eventEntity is not null)
                    {
                        if (!_eventsToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(configurationIdentifier,
                                out var eventsToRetrieveByConfigurationNodeIdAndDefinitionId))
                        {
                            eventsToRetrieveByConfigurationNodeIdAndDefinitionId =
                                new Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>();
                            _eventsToRetrieveByConfigurationNodeIdAndDefinitionId.Add(configurationIdentifier, eventsToRetrieveByConfigurationNodeIdAndDefinitionId);
                        }

                        if (!eventsToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(selectedEvent.ConfigurationNodeId, out var eventsByDefinitionId))
                        {
                            eventsByDefinitionId = new Dictionary<Guid, ILantariaEventEntity>();
                            eventsToRetrieveByConfigurationNodeIdAndDefinitionId.Add(selectedEvent.ConfigurationNodeId, eventsByDefinitionId);
                        }

                        // Indexer assignment, so a duplicate request overwrites the earlier entity
                        // instead of throwing.
                        eventsByDefinitionId[selectedEvent.DefinitionId] = eventEntity;
                    }
                    else
                    {
                        // Events the cache cannot resolve are logged and left out of the lookup,
                        // so their rows are later skipped.
                        _logger.Warning($"{global::StringTable.Get(54731)}{selectedEvent}{global::StringTable.Get(54761)}");
                    }
                }
            }
        }
        protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime timestamp, int revision, out ILantariaEventItem item, out bool isFiltered)
        {
            isFiltered = false;
            // A failed id read returns false with no item and without seeking past the row.
            if (!HdHelper.TryDeserializeGuid(binaryReader, out var configurationNodeId))
            {
                _logger.Error($"{global::StringTable.Get(54780)}{timestamp}{global::StringTable.Get(54592)}{revision}{global::StringTable.Get(54569)}");
                item = null;
                return false;
            }

            // A GUID occupies 16 bytes; this counter drives the skip seek below.
            var numberOfBytesRead = 16;
            if (!HdHelper.TryDeserializeGuid(binaryReader, out var definitionId))
            {
                _logger.Error(
                    $"{global::StringTable.Get(56081)}{timestamp}{global::StringTable.Get(55984)}{configurationNodeId}{global::StringTable.Get(54592)}{revision}{global::StringTable.Get(54569)}");
                item = null;
                return false;
            }
            numberOfBytesRead += 16;
            
            ILantariaEventEntity eventEntity = null;
            if (_eventsToRetrieveByConfigurationNodeIdAndDefinitionId is null)
            {
                // Without a request list, the active configuration is tried first, with the
                // revision-specific lookup as fallback.
                _eventEntityCacheGroup.TryGetEntityFromActiveConfiguration(definitionId, configurationNodeId, out eventEntity, out _);
                if (eventEntity is null)
                {
                    eventEntity = _eventEntityCacheGroup.GetEntity(definitionId,
                        configurationNodeId, revision, out _);
                }
            }
            else if (_eventEntityCacheGroup.GetEntity(definitionId,
                         configurationNodeId, revision, out var configurationIdentifier) is not null)
            {
                if (_eventsToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(configurationIdentifier, out var eventsToRetrieveByConfigurationNodeIdAndDefinitionId))
                {
                    if (eventsToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(configurationNodeId,
                            out var eventsByDefinitionId))
                    {
                        eventsByDefinitionId.TryGetValue(definitionId, out eventEntity);
                    }
                }
            }

            // Rows whose event cannot be resolved, or was not requested, never reach the
            // acknowledgement read; the rest of the row after the two ids is skipped, and no item is
            // produced.
            if (eventEntity is not null)
            {
                var isAcknowledgmentTimestampRead = HdHelper.TryDeserializeDateTime(binaryReader, out var acknowledgmentTimestamp, false);
                if (!isAcknowledgmentTimestampRead)
                {
                    _logger.Error($"{global::StringTable.Get(55876)}{configurationNodeId}{global::StringTable.Get(55687)}{timestamp}{global::StringTable.Get(50058)}");
                }
                // Counted even when the read failed, so the skip still assumes the full 8 bytes of
                // the acknowledgement field.
                numberOfBytesRead += 8;
                if (isAcknowledgmentTimestampRead)
                {
                    // A default acknowledgement timestamp means not acknowledged. With a
                    // constraint where only NotAcknowledged is set, a row whose timestamp is
                    // default passes, while a row with a real timestamp fails and is skipped. With
                    // both flags set, every row passes.
                    if (_acknowledgementConstraint is null || (acknowledgmentTimestamp.Equals(default) && _acknowledgementConstraint.NotAcknowledged) || (!acknowledgmentTimestamp.Equals(default) && _acknowledgementConstraint.Acknowledged))
                    {
                        return TryParseAndFilter(binaryReader, variableSizeBinaryReader, timestamp, acknowledgmentTimestamp, eventEntity, out item, out _, out isFiltered);
                    }
                }
                // Skips what remains of the row: RowSize minus 8 minus the bytes counted here,
                // which is 40 at this point.
                binaryReader.BaseStream.Seek(RowSize - 8 - numberOfBytesRead, SeekOrigin.Current);
            }
            else
            {
                // Here only the two ids were counted, so RowSize minus 8 minus 32 bytes are
                // skipped.
                binaryReader.BaseStream.Seek(RowSize - 8 - numberOfBytesRead, SeekOrigin.Current);
            }

            item = null;
            return false;
        }
        /// <summary>
        /// Helper for derived classes to log a row they could not parse; it throws
        /// ArgumentNullException if the logger or the entity is null.
        /// </summary>
        protected void LogRowParseError(Logger logger, DateTime timestamp, ILantariaEventEntity eventEntity)
        {
            if (logger is null)
            {
                throw new ArgumentNullException(global::StringTable.Get(50015));
            }

            if (eventEntity is null)
            {
                throw new ArgumentNullException(global::StringTable.Get(49935));
            }

            logger.Error($"{global::StringTable.Get(49948)}{timestamp}{global::StringTable.Get(49971)}{eventEntity.Identifier.ConfigurationNodeId}");
        }
        protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime beginTimestamp, DateTime endTimestamp, int revision, out ILantariaEventItem item, out bool isFiltered) => throw new NotSupportedException();
    }
}
