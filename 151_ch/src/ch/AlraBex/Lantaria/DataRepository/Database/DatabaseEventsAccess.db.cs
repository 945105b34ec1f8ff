using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal partial class DatabaseEventsAccess
	{
		long IEventsAccess.GetEventsCount(EventFilter filter, CancellationToken cancellationToken, bool callingThreadAlreadyHoldLock)
		{
			cancellationToken.ThrowIfCancellationRequested();
			return GetEventsCount(filter, callingThreadAlreadyHoldLock);
		}
	}
}
