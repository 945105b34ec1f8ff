using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.WCF.Server;

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class StatesService : Service<IStatesServiceCallback>, IStatesService
	{
		private readonly IStorageManager m_storageManager;
		private readonly ConcurrentDictionary<Guid, StatesRequest> m_requests = new ConcurrentDictionary<Guid, StatesRequest>();

		public StatesService(IStorageManager storageManager)
		{
			m_storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
		}

		public void AsyncRequest(Guid requestId, StatesFilter filter)
		{
			var request = new StatesRequest(requestId, this, m_storageManager, filter);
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
