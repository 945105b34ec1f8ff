using System;
using System.Collections.Concurrent;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	public static class DiscoveryIpAddressResolverFactory
	{
		private static readonly ConcurrentDictionary<ConfigurationNodeType, Func<IDiscoveryIpAddressResolver<string>>> _resolverFactories = new ConcurrentDictionary<ConfigurationNodeType, Func<IDiscoveryIpAddressResolver<string>>>();

		public static void RegisterDiscoveryIpAddressResolver(ConfigurationNodeType nodeType, Func<IDiscoveryIpAddressResolver<string>> resolverFactory)
		{
			if (nodeType == null)
			{
				throw new ArgumentNullException(nameof(nodeType));
			}
			_resolverFactories[nodeType] = resolverFactory ?? throw new ArgumentNullException(nameof(resolverFactory));
		}

		public static IDiscoveryIpAddressResolver<string> CreateDiscoveryIpAddressResolver(ConfigurationNodeType nodeType)
		{
			if (nodeType == null || !_resolverFactories.TryGetValue(nodeType, out Func<IDiscoveryIpAddressResolver<string>> resolverFactory))
			{
				return null;
			}
			return resolverFactory();
		}
	}
}
