using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour
{
	internal abstract class XmcvCardXnpBonjourService : BonjourService
	{
		protected XmcvCardXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
			: base(new XmvDeviceNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
		{
		}
	}
}
