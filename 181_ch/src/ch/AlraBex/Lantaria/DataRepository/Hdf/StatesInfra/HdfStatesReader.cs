/*
 * Reads states through HdStatesReader, selected either by a filter or by an explicit list of file
 * mappings. Both constructors pass the shared HdfFilesLocker for state locks, or null when
 * callingThreadAlreadyHoldLock is true. Both also pass null as the base's last argument.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.StatesInfra
{
    class HdfStatesReader : HdStatesReader
    {
        public HdfStatesReader(StateEntityCacheGroup stateEntityCacheGroup, StatesFilter filter, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock)
            : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<StateLockIdentifier>.Instance, stateEntityCacheGroup, filter, filesArchive, statesFilesMapping, null)
        {
        }

        public HdfStatesReader(StateEntityCacheGroup stateEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappingsToRead, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock)
            : base(callingThreadAlreadyHoldLock ? null : HdfFilesLocker<StateLockIdentifier>.Instance, stateEntityCacheGroup, fileMappingsToRead, filesArchive, statesFilesMapping, null)
        {
        }
    }
}
