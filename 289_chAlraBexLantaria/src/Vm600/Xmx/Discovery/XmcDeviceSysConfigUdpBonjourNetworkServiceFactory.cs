/*
 * Matches discovered Bonjour service names against an embedded pattern and, on success, builds a
 * SysConfig UDP service from the serial a second pattern finds, passing along the factory's
 * Domain, the endpoints and the parameters.
 */
using Lantaria.Discovery.Bonjour.Discover;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
public class XmcDeviceSysConfigUdpBonjourNetworkServiceFactory : BonjourServiceFactory
{
private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
private static XmcDeviceSysConfigUdpBonjourNetworkServiceFactory _instance;

public static XmcDeviceSysConfigUdpBonjourNetworkServiceFactory Instance
{
get
{
// The first read creates the instance, and later reads return the same one.
if (_instance == null)
{
_instance = new XmcDeviceSysConfigUdpBonjourNetworkServiceFactory();
}

return _instance;
}
}

public override string ServiceType => EmbeddedStrings.GetString(62324);

private XmcDeviceSysConfigUdpBonjourNetworkServiceFactory()
: base()
{
}

public override bool TryCreate(
    string serviceName,
    IEnumerable<IPEndPoint> endPoints,
    string hostName,
    Dictionary<string, string> parameters,
    uint interfaceIndex,
    out BonjourService networkService)
{
    if (Regex.IsMatch(serviceName, EmbeddedStrings.GetString(62304)))
    {
        Match match = Regex.Match(serviceName, EmbeddedStrings.GetString(62214));
        if (match.Success)
        {
            // Trims one character from each end of the match, so a 10-character match yields 8; a
            // match under two characters makes Substring throw.
            string serial = match.Value.Substring(1, match.Value.Length - 2);
            networkService = new XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService(this.Domain, serial, endPoints, parameters);
            return true;
        }
    }

    networkService = null;
    return false;
}
}
}
