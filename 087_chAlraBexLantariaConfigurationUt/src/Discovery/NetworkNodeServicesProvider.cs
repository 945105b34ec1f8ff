using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	public static class NetworkNodeServicesProvider
	{
		private static readonly object m_lock = new object();
		private static readonly List<INetworkNodeServiceFactory> m_networkNodeServiceFactories = new List<INetworkNodeServiceFactory>();

		public static void RegisterNetworkNodeServiceFactory(INetworkNodeServiceFactory networkNodeServiceFactory)
		{
			lock (m_lock)
			{
				m_networkNodeServiceFactories.Add(networkNodeServiceFactory);
			}
		}

		public static bool TryGetNetworkNodeService(IDevice device, out INetworkNodeService networkNodeService)
		{
			lock (m_lock)
			{
				INetworkNodeServiceFactory matchingFactory = m_networkNodeServiceFactories.FirstOrDefault((INetworkNodeServiceFactory factory) => factory.IsSupported(device));
				networkNodeService = matchingFactory?.CreateNetworkNodeService();
				return networkNodeService != null;
			}
		}
	}
}
