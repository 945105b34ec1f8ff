using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartAlarmLogOnly
{
    public class RestartAlarmLogOnlyActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static RestartAlarmLogOnlyActionDescriptor _instance;

        public static RestartAlarmLogOnlyActionDescriptor Instance => _instance ?? (_instance = new RestartAlarmLogOnlyActionDescriptor());

        public override string Text => DeviceCommandResources.RestartAlarmLogOnly_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.RestartAlarmLogOnly_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.RestartAlarmLogOnly_SuccessText;

        private RestartAlarmLogOnlyActionDescriptor()
            : base("RestartAlarmLogOnly")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => RestartConfiguration.Execute(socket, RestartConfigurationScope.AlarmLogOnly));
        }
    }
}
