using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class RestartDeviceActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.RestartDevice_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.RestartDevice_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.RestartDevice_SuccessText;

        public RestartDeviceActionDescriptor()
            : base("RestartDevice")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnAuxiliaryService(node, socket => Reboot.Execute(socket, 0));
        }
    }
}
