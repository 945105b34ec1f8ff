using System.Collections.Generic;
using System.Net;

using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
    internal abstract class TelvodexCardXnpBonjourService : BonjourService
    {
        protected TelvodexCardXnpBonjourService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(new TelvodexCardNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }
    }
}
