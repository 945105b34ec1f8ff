/*
 * A system manager node that also exposes an associated network node.
 */
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes
{
    public interface IMpc4g2DeviceNode : ISystemManagerNode
    {
        IMpc4g2NetworkNode NetworkNode { get; }

    }
}
