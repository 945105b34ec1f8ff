/*
 * Counts the events held in HD event files by building counter readers on demand and adding up
 * what each one reports. Each constructor stores a deferred factory built from one of three
 * inputs: an event filter, a file definition with a time range, or explicit file mappings with a
 * time range. Count calls that factory once per call, so each count works on a fresh set of
 * readers. For a filter, entities missing from the active configuration are dropped, the rest are
 * grouped by file mapping and then by file type, and the time constraint becomes time ranges,
 * giving one reader per file type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdEventsCounter : IHdEventsCounter, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IFilesLocker<EventLockIdentifier> _filesLocker;
        private readonly EventEntityCacheGroup _eventEntityCacheGroup;
        private readonly IFilesArchive _filesArchive;
        private readonly IHdEventsFilesMapping _eventsFilesMapping;

        /// <summary>
        /// Deferred so readers, and any file locks they hold, exist only for the duration of a
        /// Count call.
        /// </summary>
        private readonly Func<IEnumerable<IHdEventsFileCounterReader>> _eventsFilesReaderCreator;

        protected HdEventsCounter(IFilesLocker<EventLockIdentifier> filesLocker, EventEntityCacheGroup eventEntityCacheGroup, EventFilter filter, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping)
        {
            if (filter == null) throw new ArgumentNullException(nameof(filter));
            // Not null-checked; when null, no lock is created for the readers.
            _filesLocker = filesLocker;
            _eventEntityCacheGroup = eventEntityCacheGroup;
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _eventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(nameof(eventsFilesMapping));
            _eventsFilesReaderCreator = () => GetSubEventsCounters(filter);
        }

        protected HdEventsCounter(IFilesLocker<EventLockIdentifier> filesLocker, IHdEventsFileDefinition eventsFileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping)
        {
            if (eventsFileDefinition == null) throw new ArgumentNullException(nameof(eventsFileDefinition));
            if (timeRange == null) throw new ArgumentNullException(nameof(timeRange));
            _filesLocker = filesLocker;
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _eventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(nameof(eventsFilesMapping));
            _eventsFilesReaderCreator = () => GetSubEventsCounters(eventsFileDefinition, timeRange);
        }


        protected HdEventsCounter(IFilesLocker<EventLockIdentifier> filesLocker, IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping)
        {
            if (fileMappingsToRead == null) throw new ArgumentNullException(nameof(fileMappingsToRead));
            if (timeRange == null) throw new ArgumentNullException(nameof(timeRange));
            // Rejected here because TryCreateEventsFileCounter throws on an empty collection, so
            // the error surfaces at construction rather than on the first Count.
            if (!fileMappingsToRead.Any()) throw new ArgumentException(nameof(fileMappingsToRead));
            _filesLocker = filesLocker;
            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _eventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(nameof(eventsFilesMapping));
            _eventsFilesReaderCreator = () => GetSubEventsCounters(fileMappingsToRead, timeRange);
        }

        public long Count(CancellationToken cancellationToken = default(CancellationToken))
        {
            long totalCount = 0;

            // Every factory result is either a List or an empty sequence, so the loop below and
            // the finally block enumerate the same reader instances.
            var readersToDispose = _eventsFilesReaderCreator();

            try
            {
                foreach (var reader in readersToDispose)
                {
                    // Cancellation yields 0 rather than a partial sum; the finally block still
                    // disposes every reader, including those not yet counted.
                    if (cancellationToken.IsCancellationRequested)
                        return 0;

                    totalCount += reader.Count();

                    // Each reader is released as soon as its count is taken. It is disposed again
                    // in the finally block, so IHdEventsFileCounterReader.Dispose must tolerate being
                    // called twice.
                    reader.Dispose();
                }
            }
            finally
            {
                foreach (var reader in readersToDispose)
                {
                    try
                    {
                        reader.Dispose();
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, $"Exception during the disposition of the '{nameof(IHdEventsFileCounterReader)}' instance.");
                    }
                }
            }

            return totalCount;
        }

        /// <summary>
        /// Holds nothing to release, because the readers are created and disposed within each Count
        /// call.
        /// </summary>
        public void Dispose()
        {
        }

        #region Readers

        private IList<IHdEventsFileCounterReader> GetSubEventsCounters(EventFilter filter)
        {
            // Copied so entities can be removed without touching the filter's own collection.
            var entityIdentifiers = filter.EntityIdentifiers.ToList();

            // ToArray takes a snapshot first, because removing from the list while the Where is
            // still enumerating it would throw.
            foreach (var entity in entityIdentifiers.Where(e => !_eventEntityCacheGroup.TryGetEntityFromActiveConfiguration(e.DefinitionId, e.ConfigurationNodeId, out _, out _)).ToArray())
            {
                entityIdentifiers.Remove(entity);
                _logger.Error($"The entity cannot be retrieved from the active configurations and will be excluded of the query.");
            }

            #region Format the filter

            var readers = new List<IHdEventsFileCounterReader>();

            var absolutTimeConstraint = filter.Constraints.OfType<AbsoluteTimeConstraint>().FirstOrDefault();
            var relativeTimeConstraint = filter.Constraints.OfType<RelativeTimeConstraint>().FirstOrDefault();

            // One entity can map to several file mappings, and one mapping can collect several
            // entities; keys rely on the equality of IHdFileMapping.
            var fileMappingsGroupingByEntities = new Dictionary<IHdFileMapping, List<ILantariaEventEntityIdentifier>>();
            foreach (var entity in entityIdentifiers)
            {
                // Entities with no file mapping are silently left out of the count.
                if (_eventsFilesMapping.TryGetFilesMappings(entity.ConfigurationNodeId, entity.DefinitionId, out var fileMappings))
                {
                    foreach (var fileMapping in fileMappings)
                    {
                        if (!fileMappingsGroupingByEntities.TryGetValue(fileMapping, out var mappedMappings))
                        {
                            mappedMappings = new List<ILantariaEventEntityIdentifier>();
                            fileMappingsGroupingByEntities.Add(fileMapping, mappedMappings);
                        }

                        mappedMappings.Add(entity);
                    }
                }
            }

            // Stays null when there is no time constraint, or when an absolute constraint has no
            // periods; an absolute constraint takes precedence over a relative one.
            IEnumerable<TimeRange> timeRanges = null;
            if (absolutTimeConstraint != null)
            {
                var periods = absolutTimeConstraint.Periods.ToArray();
                if (periods.Any())
                    timeRanges = periods;
            }
            else if (relativeTimeConstraint != null)
            {
                // For example, a Duration of one hour with no ToDate and a current time of 10:00
                // gives the range 09:00 to 10:00.
                var toDate = relativeTimeConstraint.ToDate ?? LantariaEnvironment.Instance.Now;
                var fromDate = toDate - relativeTimeConstraint.Duration;
                timeRanges = new[] { new TimeRange(fromDate, toDate) };
            }

            // Removes the two time constraints, which are already turned into time ranges; Except
            // also drops null entries and duplicate constraints.
            var filterConstraints = filter.Constraints.Except(new IEventFilterConstraint[] { absolutTimeConstraint, relativeTimeConstraint });

            // Grouped by file type because TryCreateEventsFileCounter requires a single type. For
            // example, entity A mapped to M1 (type T1) and M2 (type T2) and entity B mapped to M1
            // give two readers: T1 with A and B, and T2 with A.
            foreach (var fm in fileMappingsGroupingByEntities.GroupBy(p => p.Key.FileTypeIdentifier))
            {
                // Distinct keeps an entity listed under several mappings of the same type from
                // being passed twice.
                var entityIdentifierSplittedList = fm.SelectMany(p => p.Value).Distinct();
                if (TryCreateEventsFileCounter(entityIdentifierSplittedList, fm.Select(m => m.Key), timeRanges, out var reader, filterConstraints.ToArray()))
                {
                    readers.Add(reader);
                }
            }

            #endregion

            return readers;
        }

        private IEnumerable<IHdEventsFileCounterReader> GetSubEventsCounters(IHdEventsFileDefinition fileDefinition, TimeRange timeRange)
        {
            // Any failed lookup, null result or empty set gives no readers, so Count returns 0.
            if (_eventsFilesMapping.TryGetFilesMappings(fileDefinition.FileContentIdentifier.Identifier, out var fileMappingsToRead)
                && fileMappingsToRead != null && fileMappingsToRead.Any())
                return GetSubEventsCounters(fileMappingsToRead, timeRange);

            return Enumerable.Empty<IHdEventsFileCounterReader>();
        }

        private IEnumerable<IHdEventsFileCounterReader> GetSubEventsCounters(IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange)
        {
            var readers = new List<IHdEventsFileCounterReader>();
            // No entity identifiers and no extra constraints are passed; only the single time
            // range is.
            if (TryCreateEventsFileCounter(null, fileMappingsToRead, new[] { timeRange }, out var eventFileReader))
            {
                readers.Add(eventFileReader);
            }

            return readers;
        }

        /// <summary>
        /// Returns true or throws; the reader is produced by the builder for the mappings' common
        /// file type.
        /// </summary>
        private bool TryCreateEventsFileCounter(IEnumerable<ILantariaEventEntityIdentifier> entityIdentifiers, IEnumerable<IHdFileMapping> fileMappings, IEnumerable<TimeRange> timeRanges, out IHdEventsFileCounterReader eventsCounterFileReader, params IEventFilterConstraint[] filterConstraints)
        {
            if (fileMappings == null) throw new ArgumentNullException(nameof(fileMappings), "The collection cannot be null.");
            if (!fileMappings.Any()) throw new ArgumentException("The collection is empty.", nameof(fileMappings));

            // Safe to take after the emptiness check, and it sets the type that every other
            // mapping must match.
            var fileTypeIdentifier = fileMappings.First().FileTypeIdentifier;

            if (fileMappings.Any(m => !Equals(m.FileTypeIdentifier, fileTypeIdentifier)))
                throw new ArgumentException("All file mappings shall have the same file type identifier.", nameof(fileMappings));

            // Lock identifiers are derived from the entities so that the lock taken below covers
            // the files being read; the lock is created only when a locker was supplied.
            var eventLockIdentifiers = HdEventsProvider.GetLockIdentifiers(_eventEntityCacheGroup, entityIdentifiers);

            eventsCounterFileReader = HdEventsProvider.GetFileReaderBuilder(fileTypeIdentifier)
                .CreateCounterReader(fileMappings, _filesLocker?.CreateLock(eventLockIdentifiers), entityIdentifiers, _filesArchive, timeRanges, filterConstraints);

            return true;
        }

        #endregion
    }
}
