using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.WCF.Server;

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class EventsService : Service<IEventsServiceCallback>, IEventsService
	{
		private readonly IStorageManager m_storageManager;
		private readonly ConcurrentDictionary<Guid, EventsRequest> m_requests = new ConcurrentDictionary<Guid, EventsRequest>();

		public EventsService(IStorageManager storageManager)
		{
			m_storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
		}

		public void AsyncRequest(Guid requestId, EventFilter filter)
		{
			var request = new EventsRequest(requestId, this, m_storageManager, filter);
			if (m_requests.TryRemove(requestId, out var previous))
			{
				previous.Cancel();
			}
			m_requests[requestId] = request;
		}

		public void CancelRequest(Guid requestId)
		{
			if (m_requests.TryRemove(requestId, out var request))
			{
				request.Cancel();
			}
		}

		public override void Dispose()
		{
			foreach (var requestId in m_requests.Keys)
			{
				CancelRequest(requestId);
			}
			base.Dispose();
		}
	}
}
