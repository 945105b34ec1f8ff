/*
 * Reads events from the archive through the HdEventsReader base. Events are selected either by an
 * entity cache group with an event filter, or by an explicit list of file mappings. Both
 * constructors pass the shared HdfFilesLocker<EventLockIdentifier> instance as the locker, or null
 * when the caller's thread already holds the event lock.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

/// <summary>
/// A class that retrieve events from <see cref="HdfDataRepository"/>.
/// </summary>
internal class HdfEventsReader : HdEventsReader
{
    #region Constructors

    public HdfEventsReader(EventEntityCacheGroup eventEntityCacheGroup, EventFilter filter, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, bool callingThreadAlreadyHoldLock = false)
        : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<EventLockIdentifier>.Instance, eventEntityCacheGroup, filter, filesArchive, eventsFilesMapping)
    {
    }

    /// <summary>
    /// Takes no time range, unlike the counter's file-mapping constructor, so the selection comes
    /// from the given mappings alone.
    /// </summary>
    public HdfEventsReader(EventEntityCacheGroup eventEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappingsToRead, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, bool callingThreadAlreadyHoldLock = false)
        : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<EventLockIdentifier>.Instance, eventEntityCacheGroup, fileMappingsToRead, filesArchive, eventsFilesMapping)
    {
    }

    #endregion
}
