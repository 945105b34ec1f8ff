/*
 * Declares how event readers and event counters are built from the same inputs: file mappings, a
 * files lock, event identifiers, a files archive, time ranges and filter constraints. Only the
 * full reader also takes an event cache group.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal interface IEventsReaderFactory
    {
        /// <summary>
        /// Because filterConstraints is params, a caller may pass no constraints, and the method
        /// then gets an empty array.
        /// </summary>
        IEventsReader CreateReader(IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve,
            EventEntityCacheGroup eventEntityCacheGroup,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            params IEventFilterConstraint[] filterConstraints);

        /// <summary>
        /// Takes the same inputs as CreateReader except the cache group. The returned count reader
        /// extends IDisposable, so the caller should dispose it.
        /// </summary>
        IEventsCountReader CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            params IEventFilterConstraint[] filterConstraints);
    }
}
