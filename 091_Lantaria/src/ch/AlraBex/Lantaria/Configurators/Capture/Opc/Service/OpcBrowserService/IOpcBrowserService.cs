using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Service.OpcBrowserService
{
    public interface IOpcBrowserService
    {
        bool IsHostAccessible(OpcDevice opcDevice);

        bool IsOpcServerAccessible(OpcDevice opcDevice);

        List<OpcServer> GetOpcServers(OpcDevice opcDevice);

        OpcBranch GetOpcServerRootBranch(OpcDevice opcDevice);
    }
}
