/*
 * Recognizes a discovered Bonjour service by its name and wraps it as a SysConfig TCP service: one
 * embedded pattern accepts the name, a second extracts the serial, and the factory's Domain,
 * serial, endpoints and parameters go to the new service.
 */
using Lantaria.Discovery.Bonjour.Discover;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
public class XmcDeviceSysConfigTcpBonjourNetworkServiceFactory : BonjourServiceFactory
{
private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
private static XmcDeviceSysConfigTcpBonjourNetworkServiceFactory _instance;

public static XmcDeviceSysConfigTcpBonjourNetworkServiceFactory Instance
{
get
{
// Created on first access; the private constructor leaves callers outside the class with only this
// getter.
if (_instance == null)
{
_instance = new XmcDeviceSysConfigTcpBonjourNetworkServiceFactory();
}

return _instance;
}
}

public override string ServiceType => EmbeddedStrings.GetString(65349);

private XmcDeviceSysConfigTcpBonjourNetworkServiceFactory()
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
    if (Regex.IsMatch(serviceName, EmbeddedStrings.GetString(65329)))
    {
        Match match = Regex.Match(serviceName, EmbeddedStrings.GetString(65309));
        if (match.Success)
        {
            // Keeps the text between the match's first and last characters, so 6 matched
            // characters become 4.
            string serial = match.Value.Substring(1, match.Value.Length - 2);
            networkService = new XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService(this.Domain, serial, endPoints, parameters);
            return true;
        }
    }

    networkService = null;
    return false;
}
}
}
