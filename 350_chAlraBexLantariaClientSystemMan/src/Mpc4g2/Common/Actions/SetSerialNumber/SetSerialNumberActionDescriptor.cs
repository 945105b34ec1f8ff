using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class SetSerialNumberActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.SetSerialNumber_DescriptorText;

        protected override string ConfirmationText => string.Empty;

        protected override string SuccessText => DeviceCommandResources.SetSerialNumber_SuccessText;

        public SetSerialNumberActionDescriptor()
            : base("SetSerialNumber")
        {
        }

        private string _serialNumber;

        protected override bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            return TryAskValue(owner, Text, node.NetworkNode.SerialNumber, @"^\S+$", out _serialNumber);
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.SetSerialNumber.Execute(socket, _serialNumber));
        }
    }
}
