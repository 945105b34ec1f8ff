using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartTripMultiply
{
    public class ResetTripMultiplyActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static ResetTripMultiplyActionDescriptor _instance;

        public static ResetTripMultiplyActionDescriptor Instance => _instance ?? (_instance = new ResetTripMultiplyActionDescriptor());

        public override string Text => DeviceCommandResources.ResetTripMultiply_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.ResetTripMultiply_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.ResetTripMultiply_SuccessText;

        private ResetTripMultiplyActionDescriptor()
            : base("ResetTripMultiply")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => TripMultiply.Execute(socket, false));
        }
    }
}
