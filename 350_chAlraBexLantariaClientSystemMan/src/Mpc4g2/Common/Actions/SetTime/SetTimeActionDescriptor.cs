using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    public class SetTimeActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        public override string Text => DeviceCommandResources.SetTime_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.SetTime_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.SetTime_SuccessText;

        public SetTimeActionDescriptor()
            : base("SetTime")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => SetDeviceTime.Execute(socket, new XnpDateTime(DateTime.UtcNow)));
        }
    }
}
