using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia.Bonjour
{
	public class Telvodex2CardXnpBonjourServiceFactory : BonjourServiceFactory
	{
		internal const string MAIN_SERVICE_TYPE = "_xnp-main._tcp";

		internal const string SYS_CONFIG_TCP_SERVICE_TYPE = "_xnp-sysconfig._tcp";

		internal const string SYS_CONFIG_UDP_SERVICE_TYPE = "_xnp-sysconfig._udp";

		internal const string REGEX_SERVICE_NAME = "^VM BELREVIA \\[(.+)\\]$";

		internal const string SERVICE_NAME_FORMAT = "VM BELREVIA [{0}]";

		private static readonly Regex _serviceNameRegex = new Regex(REGEX_SERVICE_NAME);

		public static Telvodex2CardXnpBonjourServiceFactory Main { get; } = new Telvodex2CardXnpBonjourServiceFactory(MAIN_SERVICE_TYPE);

		public static Telvodex2CardXnpBonjourServiceFactory SysConfigTcp { get; } = new Telvodex2CardXnpBonjourServiceFactory(SYS_CONFIG_TCP_SERVICE_TYPE);

		public static Telvodex2CardXnpBonjourServiceFactory SysConfigUdp { get; } = new Telvodex2CardXnpBonjourServiceFactory(SYS_CONFIG_UDP_SERVICE_TYPE);

		public override string ServiceType { get; }

		private Telvodex2CardXnpBonjourServiceFactory(string serviceType)
		{
			ServiceType = serviceType;
		}

		public static string GetServiceName(string serialNumber)
		{
			return string.Format(SERVICE_NAME_FORMAT, serialNumber);
		}

		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService service)
		{
			Match match = string.IsNullOrEmpty(serviceName) ? null : _serviceNameRegex.Match(serviceName);
			if (match == null || !match.Success)
			{
				service = null;
				return false;
			}
			service = new BonjourService(new Telvodex2CardNetworkNodeIdentifier(match.Groups[1].Value), ServiceType, Domain, endPoints, hostName, parameters ?? new Dictionary<string, string>());
			return true;
		}
	}
}
