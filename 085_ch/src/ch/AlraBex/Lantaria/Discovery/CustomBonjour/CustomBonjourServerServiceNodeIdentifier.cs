using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.CustomBonjour
{
	public class CustomBonjourServerServiceNodeIdentifier : BonjourNodeIdentifier
	{
		internal const char SEPARATOR = '_';

		public static Guid ServerNetworkNodeType { get; } = new Guid("{3D8F5B21-9C4E-4A67-B1F0-7E2A6C94D053}");

		public string InstallNumber { get; }

		public string InstanceName { get; }

		public override string NodeName => ServiceName;

		public override Guid NetworkNodeType => ServerNetworkNodeType;

		public CustomBonjourServerServiceNodeIdentifier(string installNumber, string instanceName) : base(installNumber + SEPARATOR + instanceName)
		{
			InstallNumber = installNumber;
			InstanceName = instanceName;
		}

		public static bool TryParse(string serviceName, out CustomBonjourServerServiceNodeIdentifier identifier)
		{
			int index = (serviceName != null) ? serviceName.IndexOf(SEPARATOR) : -1;
			if (index <= 0 || index == serviceName.Length - 1)
			{
				identifier = null;
				return false;
			}
			identifier = new CustomBonjourServerServiceNodeIdentifier(serviceName.Substring(0, index), serviceName.Substring(index + 1));
			return true;
		}

		public override bool Equals(object obj)
		{
			return obj is CustomBonjourServerServiceNodeIdentifier identifier && string.Equals(identifier.InstallNumber, InstallNumber, StringComparison.OrdinalIgnoreCase) && string.Equals(identifier.InstanceName, InstanceName, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return (ServiceName ?? string.Empty).ToLowerInvariant().GetHashCode() ^ ServerNetworkNodeType.GetHashCode();
		}
	}
}
