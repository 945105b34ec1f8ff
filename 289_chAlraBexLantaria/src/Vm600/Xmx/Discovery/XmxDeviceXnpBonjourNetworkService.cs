using System.Collections.Generic;
using System.Net;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public abstract class XmxDeviceXnpBonjourNetworkService : BonjourService
    {
        protected XmxDeviceXnpBonjourNetworkService(
            XmxDeviceNetworkNodeIdentifier identifier,
            string serviceName,
            string domain,
            IEnumerable<IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base(identifier, serviceName, domain, endpoints, parameters)
        {
        }
    }
}
