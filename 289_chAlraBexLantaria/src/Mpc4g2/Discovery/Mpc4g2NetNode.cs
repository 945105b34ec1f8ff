/*
 * Describes an Mpc4g2 network node through three services: main, auxiliary TCP and
 * system-configuration UDP. Each service exposes a command set version, which is nullable and may
 * be absent.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
    public interface IMpc4g2NetworkNode : INetworkNode
    {
        IMpc4g2NetworkNodeService MainService { get; }

        IMpc4g2NetworkNodeService AuxiliaryTcpService { get; }

        IMpc4g2NetworkNodeService SysConfigUdpService { get; }
    }

    public interface IMpc4g2NetworkNodeService : INetworkNodeService
    {
        int? CommandSetVersion { get; }
    }
}
