/*
 * Computes event statistics through the HdEventsStatisticsReader base over the given archive and
 * mapping. Unlike the reader and the counter, it has no way to skip locking: the shared
 * HdfFilesLocker<EventLockIdentifier> is always passed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

/// <summary>
/// A class that computes statistics from events coming from <see cref="HdfDataRepository"/>.
/// </summary>
internal class HdfEventsStatisticsReader : HdEventsStatisticsReader, IHdfEventsStatisticsReader
{
    #region Constructors

    public HdfEventsStatisticsReader(IFilesArchive filesArchive, IHdEventsFilesMapping eventsFilesMapping, EventEntityCacheGroup eventEntityCacheGroup)
        : base(HdfFilesLocker<EventLockIdentifier>.Instance, filesArchive, eventsFilesMapping, eventEntityCacheGroup)
    {
    }

    #endregion
}
