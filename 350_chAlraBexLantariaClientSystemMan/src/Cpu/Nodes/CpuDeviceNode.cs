using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Cpu.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Properties;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Cpu.Nodes
{
    internal class CpuDeviceNode : VmDeviceNode<CpuNetworkNode>
    {
        public override string Text
        {
            get { return NetworkNode.NodeName; }
        }

        public override Image Icon
        {
            get { return Properties.Resources.CpuModuleIcon; }
        }

        public override IPaneDescriptor[] DisplayablePanes
        {
            get { return new IPaneDescriptor[] { CpuDeviceOverviewPane.Descriptor.Instance }; }
        }

        public CpuDeviceNode(CpuNetworkNode networkNode, ISystemManagerNode parent)
            : base(networkNode, parent)
        {
        }
    }
}
