using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Utils;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Services.OpcUaBrowserService
{
    public interface IOpcUaBrowserService
    {
        IEnumerable<OpcUaServerInfo> GetLocalServers(string discoveryUrl);

        IEnumerable<OpcUaServerInfo> GetRemoteServers();

        IEnumerable<OpcUaNodeInfo> GetChildrenNodes(IOpcUaDevice opcUaDevice, OpcUaNodeInfo parent = null);
    }
}
