/*
 * Turns a discovered Bonjour service of the XMV main service type into an
 * XmvDeviceMainXnpBonjourNetworkNetworkService, taking the device serial from the bracketed part
 * of the announced service name. One instance is created on the first read of Instance and then
 * reused, and the private constructor blocks other instances.
 */
using Lantaria.Discovery.Bonjour.Discover;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public class XmvDeviceMainBonjourNetworkServiceFactory : BonjourServiceFactory
	{
		public static XmvDeviceMainBonjourNetworkServiceFactory Instance
		{
			get
			{
				if (XmvDeviceMainBonjourNetworkServiceFactory._instance == null)
				{
					XmvDeviceMainBonjourNetworkServiceFactory._instance = new XmvDeviceMainBonjourNetworkServiceFactory();
				}
				return XmvDeviceMainBonjourNetworkServiceFactory._instance;
			}
		}

		public override string ServiceType
		{
			get
			{
				return XmvDeviceMainXnpBonjourNetworkNetworkService.SERVICE_TYPE;
			}
		}

		private XmvDeviceMainBonjourNetworkServiceFactory()
		{
		}

		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
		{
			// The greedy pattern spans from the first '[' to the last ']'. A name with no
			// bracketed text yields false and a null service.
			if (Regex.IsMatch(serviceName, "\\[(.+)\\]"))
			{
				Match match = Regex.Match(serviceName, "\\[(.+)\\]");
				if (match.Success)
				{
					// Drops the enclosing brackets: "[12345]" has length 7, so Substring(1, 5)
					// gives "12345".
					string text = match.Value.Substring(1, match.Value.Length - 2);
					networkService = new XmvDeviceMainXnpBonjourNetworkNetworkService(Domain, text, endPoints, parameters);
					return true;
				}
			}
			networkService = null;
			return false;
		}

		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";

		private static XmvDeviceMainBonjourNetworkServiceFactory _instance;
	}
}
