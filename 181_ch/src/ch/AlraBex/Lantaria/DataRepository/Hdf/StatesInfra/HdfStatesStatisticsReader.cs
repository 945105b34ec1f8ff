/*
 * Binds HdStatesStatisticsReader to the shared HdfFilesLocker instance for state locks, with no
 * way to skip locking, and passes null as the base's last argument.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.StatesInfra
{
    class HdfStatesStatisticsReader : HdStatesStatisticsReader, IHdfStatesStatisticsReader
    {
        public HdfStatesStatisticsReader(IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, StateEntityCacheGroup stateEntityCacheGroup)
            : base(filesArchive, HdfFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping, stateEntityCacheGroup, null)
        {
        }
    }
}
