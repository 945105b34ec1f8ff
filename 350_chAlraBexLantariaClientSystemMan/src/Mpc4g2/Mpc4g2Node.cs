using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2
{
    internal abstract class Mpc4g2Node : VmDeviceNode<IMpc4g2NetworkNode>, IMpc4g2DeviceNode
    {
        public override string Text
        {
            get { return NetworkNode.NodeName; }
        }

        protected Mpc4g2Node(IMpc4g2NetworkNode networkNode, ISystemManagerNode parent)
            : base(networkNode, parent)
        {
        }
    }
}
