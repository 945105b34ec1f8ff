using System.Collections.Generic;
using System.Linq;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Utils;

public class OpcUaServerInfo
{
    public OpcUaServerInfo(string name, string url)
    {
        Name = name;
        Url = url;
    }

    public string Name { get; }

    public string Url { get; }

    public string Description => Name + " (" + Url + ")";

    public override string ToString() => Name;
}

public class OpcUaServerBrowser
{
    public IEnumerable<OpcUaServerInfo> DiscoverServers(string discoveryUrl)
    {
        return DiscoveryClient.FindServers(discoveryUrl)
                              .Select(d => new OpcUaServerInfo(d.ApplicationName?.Text ?? discoveryUrl, discoveryUrl))
                              .ToList();
    }

    public IEnumerable<OpcUaServerInfo> DiscoverServersOnNetwork()
    {
        return DiscoveryClient.FindServersOnNetwork()
                              .Select(p => new OpcUaServerInfo(p.Value.ApplicationName?.Text ?? p.Key, p.Key))
                              .ToList();
    }
}
