using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.CustomBonjour
{
	public class CustomBonjourHostServiceNodeIdentifier : BonjourNodeIdentifier
	{
		public string InstallNumber => ServiceName;

		public override string NodeName => ServiceName;

		public override Guid NetworkNodeType => LanneNoNetworkNodeProvider.HostServiceNetworkNodeType;

		public CustomBonjourHostServiceNodeIdentifier(string serviceName) : base(serviceName)
		{
		}

		public override bool Equals(object obj)
		{
			return obj is CustomBonjourHostServiceNodeIdentifier identifier && string.Equals(identifier.ServiceName, ServiceName, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return (ServiceName ?? string.Empty).ToLowerInvariant().GetHashCode() ^ NetworkNodeType.GetHashCode();
		}
	}
}
