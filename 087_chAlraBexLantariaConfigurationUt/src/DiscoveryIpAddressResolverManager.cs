using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	public class DiscoveryIpAddressResolverManager : IDisposable
	{
		private readonly IDiscoveryIpAddressResolver<string> _resolver;

		private readonly Action<string> _ipAddressFound;

		public DiscoveryIpAddressResolverManager(ConfigurationNodeType nodeType, Action<string> ipAddressFound)
		{
			_ipAddressFound = ipAddressFound;
			_resolver = DiscoveryIpAddressResolverFactory.CreateDiscoveryIpAddressResolver(nodeType);
			if (_resolver != null)
			{
				_resolver.IpAddressUpdated += OnIpAddressUpdated;
			}
		}

		public void StartIpDiscovery(string serialNumber)
		{
			_resolver?.NotifySerialNumberChanged(serialNumber);
		}

		public void Dispose()
		{
			if (_resolver != null)
			{
				_resolver.IpAddressUpdated -= OnIpAddressUpdated;
				_resolver.Dispose();
			}
		}

		private void OnIpAddressUpdated(object sender, EventArgs<IEnumerable<string>> e)
		{
			_ipAddressFound(e.Data?.FirstOrDefault());
		}
	}
}
