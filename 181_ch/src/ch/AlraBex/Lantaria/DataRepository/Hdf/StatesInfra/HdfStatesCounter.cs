/*
 * Counts states using the Hd counting logic, locking through the shared HdfFilesLocker for state
 * locks. Each constructor forwards to the matching HdStatesCounter constructor. What gets counted
 * is chosen by a filter with a state entity cache group, by a file definition with a time range,
 * or by explicit file mappings with a time range.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.StatesInfra
{
    class HdfStatesCounter : HdStatesCounter, IHdfStatesCounter
    {
        /// <summary>
        /// callingThreadAlreadyHoldLock defaults to false. In each constructor, true makes the base
        /// receive a null locker instead of the shared instance, for callers that already hold the
        /// state lock.
        /// </summary>
        public HdfStatesCounter(StateEntityCacheGroup stateEntityCacheGroup, StatesFilter filter, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock = false)
            : base(stateEntityCacheGroup, filter, filesArchive, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping)
        {
        }

        public HdfStatesCounter(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock = false)
            : base(fileDefinition, timeRange, filesArchive, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping)
        {
        }

        public HdfStatesCounter(IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock = false)
            : base(fileMappingsToRead, timeRange, filesArchive, callingThreadAlreadyHoldLock ? null : HdfFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping)
        {
        }
    }
}
