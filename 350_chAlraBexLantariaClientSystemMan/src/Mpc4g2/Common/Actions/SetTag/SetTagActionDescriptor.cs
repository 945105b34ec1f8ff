using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class SetTagActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.SetTag_DescriptorText;

        protected override string ConfirmationText => string.Empty;

        protected override string SuccessText => DeviceCommandResources.SetTag_SuccessText;

        public SetTagActionDescriptor()
            : base("SetTag")
        {
        }

        private string _tag;

        protected override bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            return TryAskValue(owner, Text, node.Text, null, out _tag);
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnSysConfigUdpService(node, (udpSocket, port) => ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.SetTag.SetTag.Execute(udpSocket, node.NetworkNode.SerialNumber, _tag, port));
        }
    }
}
