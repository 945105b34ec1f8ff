using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class SetDeviceTagActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.SetDeviceTag_DescriptorText;

        protected override string ConfirmationText => string.Empty;

        protected override string SuccessText => DeviceCommandResources.SetDeviceTag_SuccessText;

        public SetDeviceTagActionDescriptor()
            : base("SetDeviceTag")
        {
        }

        private string _deviceTag;

        protected override bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            return TryAskValue(owner, Text, node.Text, null, out _deviceTag);
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.SetDeviceTag.Execute(socket, _deviceTag));
        }
    }
}
