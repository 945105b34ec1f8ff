/*
 * Turns a discovered Bonjour service of the XMV system configuration TCP type into an
 * XmvDeviceSysConfigTcpXnpBonjourNetworkNetworkService. The serial is taken from the bracketed
 * part of the service name. One shared instance is created on the first read of Instance.
 */
using Lantaria.Discovery.Bonjour.Discover;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public class XmvDeviceSysConfigTcpBonjourNetworkServiceFactory : BonjourServiceFactory
	{
		public static XmvDeviceSysConfigTcpBonjourNetworkServiceFactory Instance
		{
			get
			{
				if (XmvDeviceSysConfigTcpBonjourNetworkServiceFactory._instance == null)
				{
					XmvDeviceSysConfigTcpBonjourNetworkServiceFactory._instance = new XmvDeviceSysConfigTcpBonjourNetworkServiceFactory();
				}
				return XmvDeviceSysConfigTcpBonjourNetworkServiceFactory._instance;
			}
		}

		public override string ServiceType
		{
			get
			{
				return XmvDeviceSysConfigTcpXnpBonjourNetworkNetworkService.SERVICE_TYPE;
			}
		}

		private XmvDeviceSysConfigTcpBonjourNetworkServiceFactory()
		{
		}

		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
		{
			// The same pattern runs twice on the same name, so once IsMatch is true the later
			// Success check is true as well.
			if (Regex.IsMatch(serviceName, "\\[(.+)\\]"))
			{
				Match match = Regex.Match(serviceName, "\\[(.+)\\]");
				if (match.Success)
				{
					// "Unit [A1]" matches "[A1]" (length 4), and Substring(1, 2) gives "A1".
					string text = match.Value.Substring(1, match.Value.Length - 2);
					// Domain comes from the base factory, and the endpoints and TXT parameters go
					// to the service unchanged.
					networkService = new XmvDeviceSysConfigTcpXnpBonjourNetworkNetworkService(Domain, text, endPoints, parameters);
					return true;
				}
			}
			networkService = null;
			return false;
		}

		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";

		private static XmvDeviceSysConfigTcpBonjourNetworkServiceFactory _instance;
	}
}
