/*
 * Counts states in an archive repository, either for all files matching a states filter or for one
 * states file limited to a time range. The counting itself is done by the base counter. In both
 * constructors, a caller that already holds the lock gets a null files locker, and any other
 * caller gets a no-op locker.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal class HdaStatesCounter : HdStatesCounter, IHdaStatesCounter
	{
		public HdaStatesCounter(StateEntityCacheGroup stateEntityCacheGroup, StatesFilter filter, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock = false)
			: base(stateEntityCacheGroup, filter, filesArchive, callingThreadAlreadyHoldLock ? null : NoopFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping)
		{
		}

		public HdaStatesCounter(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, bool callingThreadAlreadyHoldLock = false)
			: base(fileDefinition, timeRange, filesArchive, callingThreadAlreadyHoldLock ? null : NoopFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping)
		{
		}
	}
}
