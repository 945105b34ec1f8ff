/*
 * Turns a discovered Bonjour service whose name passes an embedded pattern into a main-device
 * service: a second pattern locates the serial in the name, and the new service gets the factory's
 * Domain, that serial, the endpoints and the parameters.
 */
using Lantaria.Discovery.Bonjour.Discover;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
public class XmcDeviceMainBonjourNetworkServiceFactory : BonjourServiceFactory
{
private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
private static XmcDeviceMainBonjourNetworkServiceFactory _instance;

public static XmcDeviceMainBonjourNetworkServiceFactory Instance
{
get
{
// Built on first read, then reused.
if (_instance == null)
{
_instance = new XmcDeviceMainBonjourNetworkServiceFactory();
}

return _instance;
}
}

public override string ServiceType => EmbeddedStrings.GetString(65033);

private XmcDeviceMainBonjourNetworkServiceFactory()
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
    if (Regex.IsMatch(serviceName, EmbeddedStrings.GetString(65528)))
    {
        Match match = Regex.Match(serviceName, EmbeddedStrings.GetString(65508));
        if (match.Success)
        {
            // Strips the match's first and last character, so a 9-character match keeps its inner
            // 7.
            string serial = match.Value.Substring(1, match.Value.Length - 2);
            networkService = new XmcDeviceMainXnpBonjourNetworkNetworkService(this.Domain, serial, endPoints, parameters);
            return true;
        }
    }

    // Any name that fails either pattern ends here.
    networkService = null;
    return false;
}
}
}
