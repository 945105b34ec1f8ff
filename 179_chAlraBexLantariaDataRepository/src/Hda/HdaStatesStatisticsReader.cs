/*
 * Reads states statistics from the archive through the base statistics reader, always with a no-op
 * files locker and with the given time stamp as the end of states still open.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal class HdaStatesStatisticsReader : HdStatesStatisticsReader, IHdaStatesStatisticsReader
	{
		public HdaStatesStatisticsReader(IFilesArchive filesArchive, IHdStatesFilesMapping statesFilesMapping, StateEntityCacheGroup stateEntityCacheGroup, DateTime timeStampEndForOpenStates)
			: base(filesArchive, NoopFilesLocker<StateLockIdentifier>.Instance, statesFilesMapping, stateEntityCacheGroup, timeStampEndForOpenStates)
		{
		}
	}
}
