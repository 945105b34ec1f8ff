using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class ResetDeviceActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.ResetDevice_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.ResetDevice_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.ResetDevice_SuccessText;

        public ResetDeviceActionDescriptor()
            : base("ResetDevice")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.ResetDevice.Execute(socket));
        }
    }
}
