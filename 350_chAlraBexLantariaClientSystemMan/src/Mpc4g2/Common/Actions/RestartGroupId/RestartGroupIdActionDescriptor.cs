using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartGroupId
{
    public class RestartGroupIdActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static RestartGroupIdActionDescriptor _instance;

        public static RestartGroupIdActionDescriptor Instance => _instance ?? (_instance = new RestartGroupIdActionDescriptor());

        public override string Text => DeviceCommandResources.RestartGroupId_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.RestartGroupId_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.RestartGroupId_SuccessText;

        private RestartGroupIdActionDescriptor()
            : base("RestartGroupId")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => RestartConfiguration.Execute(socket, RestartConfigurationScope.GroupId));
        }
    }
}
