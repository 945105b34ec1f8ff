using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class ClearDeviceTagActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.ClearDeviceTag_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.ClearDeviceTag_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.ClearDeviceTag_SuccessText;

        public ClearDeviceTagActionDescriptor()
            : base("ClearDeviceTag")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => SetDeviceTag.Execute(socket, string.Empty));
        }
    }
}
