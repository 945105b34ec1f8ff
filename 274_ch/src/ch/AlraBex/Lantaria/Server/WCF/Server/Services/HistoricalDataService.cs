using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.WCF.Server;

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class HistoricalDataService : Service<IHistoricalDataServiceCallback>, IHistoricalDataService
	{
		private readonly ConcurrentDictionary<Guid, HistoricalDataRequest> m_requests = new ConcurrentDictionary<Guid, HistoricalDataRequest>();

		public HistoricalDataService(IHistoricalDataManager historicalDataManager)
		{
			HistoricalDataManager = historicalDataManager ?? throw new ArgumentNullException(nameof(historicalDataManager));
		}

		public IHistoricalDataManager HistoricalDataManager { get; }

		public void AsyncRequest(Guid requestId, DataFilter dataFilter)
		{
			var request = new HistoricalDataRequest(requestId, dataFilter, this);
			if (m_requests.TryRemove(requestId, out var previous))
			{
				previous.Cancel();
				previous.Dispose();
			}
			m_requests[requestId] = request;
		}

		public void CancelRequest(Guid requestId)
		{
			if (m_requests.TryRemove(requestId, out var request))
			{
				request.Cancel();
				request.Dispose();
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
