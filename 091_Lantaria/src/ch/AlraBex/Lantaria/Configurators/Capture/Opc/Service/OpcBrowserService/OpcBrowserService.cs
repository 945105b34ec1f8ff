using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Capture.Opc.Helpers;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Service.OpcBrowserService
{
    public class OpcBrowserService : IOpcBrowserService
    {
        public bool IsHostAccessible(OpcDevice opcDevice)
        {
            return CreateBrowser(opcDevice).IsMachineToBrowseAccessible();
        }

        public bool IsOpcServerAccessible(OpcDevice opcDevice)
        {
            return CreateBrowser(opcDevice).IsOpcServerAccessible(opcDevice.OpcServerName, OpcViewModelHelper.GetOpcServerSecurityInformation(opcDevice));
        }

        public List<OpcServer> GetOpcServers(OpcDevice opcDevice)
        {
            return CreateBrowser(opcDevice).GetOpcServers();
        }

        public OpcBranch GetOpcServerRootBranch(OpcDevice opcDevice)
        {
            return GetOpcServers(opcDevice).FirstOrDefault(server => server.Name == opcDevice.OpcServerName)?.Branch;
        }

        private static OpcBrowser CreateBrowser(OpcDevice opcDevice)
        {
            return new OpcBrowser(opcDevice.HostNameOrAddress,
                OpcViewModelHelper.GetHostSecurityInformation(opcDevice),
                OpcViewModelHelper.GetOpcServerSecurityInformation(opcDevice));
        }
    }
}
