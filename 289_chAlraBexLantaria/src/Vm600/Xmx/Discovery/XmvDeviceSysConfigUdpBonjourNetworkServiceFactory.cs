/*
 * Turns a discovered Bonjour service of the XMV system configuration UDP type into an
 * XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService. The serial is taken from the bracketed
 * part of the service name. One shared instance is created on the first read of Instance.
 */
using Lantaria.Discovery.Bonjour.Discover;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public class XmvDeviceSysConfigUdpBonjourNetworkServiceFactory : BonjourServiceFactory
	{
		public static XmvDeviceSysConfigUdpBonjourNetworkServiceFactory Instance
		{
			get
			{
				if (XmvDeviceSysConfigUdpBonjourNetworkServiceFactory._instance == null)
				{
					XmvDeviceSysConfigUdpBonjourNetworkServiceFactory._instance = new XmvDeviceSysConfigUdpBonjourNetworkServiceFactory();
				}
				return XmvDeviceSysConfigUdpBonjourNetworkServiceFactory._instance;
			}
		}

		public override string ServiceType
		{
			get
			{
				return XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService.SERVICE_TYPE;
			}
		}

		private XmvDeviceSysConfigUdpBonjourNetworkServiceFactory()
		{
		}

		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
		{
			// If the name has no bracketed text, for example "Unit", the method skips to the end
			// and returns false with a null service.
			if (Regex.IsMatch(serviceName, "\\[(.+)\\]"))
			{
				Match match = Regex.Match(serviceName, "\\[(.+)\\]");
				if (match.Success)
				{
					// "Unit [A1]" matches "[A1]" (length 4), and Substring(1, 2) gives "A1".
					string text = match.Value.Substring(1, match.Value.Length - 2);
					// Domain comes from the base factory, and the endpoints and TXT parameters go
					// to the service unchanged.
					networkService = new XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService(Domain, text, endPoints, parameters);
					return true;
				}
			}
			networkService = null;
			return false;
		}

		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";

		private static XmvDeviceSysConfigUdpBonjourNetworkServiceFactory _instance;
	}
}
