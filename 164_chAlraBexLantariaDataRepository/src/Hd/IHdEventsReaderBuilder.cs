using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdEventsReaderBuilder
	{
		IHdEventsReader CreateReader(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, params IEventFilterConstraint[] filterConstraints);

		IHdEventsCounter CreateCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, params IEventFilterConstraint[] filterConstraints);
	}
}
