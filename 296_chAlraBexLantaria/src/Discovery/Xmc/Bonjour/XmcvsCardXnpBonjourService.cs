using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour
{
	internal abstract class XmcvsCardXnpBonjourService : BonjourService
	{
		protected XmcvsCardXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
			: base(new XmvsDeviceNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
		{
		}
	}
}
