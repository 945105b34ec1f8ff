/*
 * Counts events through the HdEventsCounter base, selected in one of three ways: an entity cache
 * group with an event filter, one events file definition with a time range, or an explicit list of
 * file mappings with a time range. Each constructor passes the shared
 * HdfFilesLocker<EventLockIdentifier> instance as the locker, or null when the caller says its
 * thread already holds the event lock.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

internal class HdfEventsCounter : HdEventsCounter, IHdfEventsCounter
{
    #region Constructors

    /// <summary>
    /// With the default false, counting goes through the shared locker; pass true only from a
    /// thread that already holds that lock.
    /// </summary>
    public HdfEventsCounter(EventEntityCacheGroup eventEntityCacheGroup, EventFilter filter, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, bool callingThreadAlreadyHoldLock = false)
        : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<EventLockIdentifier>.Instance, eventEntityCacheGroup, filter, filesArchive, eventsFilesMapping)
    {
    }

    public HdfEventsCounter(IHdEventsFileDefinition eventsFileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, bool callingThreadAlreadyHoldLock = false)
        : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<EventLockIdentifier>.Instance, eventsFileDefinition, timeRange, filesArchive, eventsFilesMapping)
    {
    }

    public HdfEventsCounter(IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange, IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, bool callingThreadAlreadyHoldLock = false)
        : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<EventLockIdentifier>.Instance, fileMappingsToRead, timeRange, filesArchive, eventsFilesMapping)
    {
    }

    #endregion
}
