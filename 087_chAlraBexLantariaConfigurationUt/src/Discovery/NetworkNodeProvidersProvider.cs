using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	public static class NetworkNodeProvidersProvider
	{
		private static readonly object m_lock = new object();
		private static readonly List<INetworkNodeProviderFactory> m_networkNodeProviderFactories = new List<INetworkNodeProviderFactory>();
		private static readonly Dictionary<INetworkNodeProviderFactory, INetworkNodeProvider<INetworkNode>> m_networkNodeProviderByFactory =
			new Dictionary<INetworkNodeProviderFactory, INetworkNodeProvider<INetworkNode>>();

		public static void RegisterNetworkNodeProviderFactory(INetworkNodeProviderFactory networkNodeProviderFactory)
		{
			lock (m_lock)
			{
				m_networkNodeProviderFactories.Add(networkNodeProviderFactory);
			}
		}

		public static bool TryGetNetworkNodeProvider(INetworkNodeIdentifier networkNodeIdentifier, out INetworkNodeProvider<INetworkNode> networkNodeProvider)
		{
			return TryGetNetworkNodeProvider((INetworkNodeProviderFactory factory) => factory.IsSupported(networkNodeIdentifier), out networkNodeProvider);
		}

		public static bool TryGetNetworkNodeProvider(IDevice device, out INetworkNodeProvider<INetworkNode> networkNodeProvider)
		{
			return TryGetNetworkNodeProvider((INetworkNodeProviderFactory factory) => factory.IsSupported(device), out networkNodeProvider);
		}

		private static bool TryGetNetworkNodeProvider(Func<INetworkNodeProviderFactory, bool> isSupported, out INetworkNodeProvider<INetworkNode> networkNodeProvider)
		{
			lock (m_lock)
			{
				INetworkNodeProviderFactory matchingFactory = m_networkNodeProviderFactories.FirstOrDefault(isSupported);
				if (matchingFactory == null)
				{
					networkNodeProvider = null;
					return false;
				}
				if (!m_networkNodeProviderByFactory.TryGetValue(matchingFactory, out networkNodeProvider))
				{
					networkNodeProvider = matchingFactory.CreateNetworkNodeProvider();
					m_networkNodeProviderByFactory.Add(matchingFactory, networkNodeProvider);
				}
				return networkNodeProvider != null;
			}
		}
	}
}
