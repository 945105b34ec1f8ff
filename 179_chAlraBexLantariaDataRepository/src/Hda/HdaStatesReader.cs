/*
 * Reads states selected by a filter from the archive through the base reader, using the given time
 * stamp as the end of states still open. The files locker is null when the caller already holds
 * the lock, otherwise a no-op locker.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal class HdaStatesReader : HdStatesReader, IHdaStatesReader
	{
		public HdaStatesReader(StateEntityCacheGroup stateEntityCacheGroup, StatesFilter filter, IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, DateTime timeStampEndForOpenStates, bool callingThreadAlreadyHoldLock = false)
			: base(callingThreadAlreadyHoldLock ? null : NoopFilesLocker<StateLockIdentifier>.Instance, stateEntityCacheGroup, filter, filesArchive, statesFilesMapping, timeStampEndForOpenStates)
		{
		}
	}
}
