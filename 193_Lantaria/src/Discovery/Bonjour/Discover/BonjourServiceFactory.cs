/*
 * Base class for factories that name a service type and build services from discovered instances.
 * ServiceTypeWithDomain joins type and domain with a dot, so "_demo._tcp" becomes
 * "_demo._tcp.local" by default.
 */
using System.Collections.Generic;
using System.Net;

namespace Lantaria.Discovery.Bonjour.Discover
{
    public abstract class BonjourServiceFactory
    {
        public abstract string ServiceType { get; }
        public virtual string Domain => "local";
        public string ServiceTypeWithDomain => ServiceType + "." + Domain;

        public abstract bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> networkService, uint interfaceIndex, out BonjourService service);
    }
}
