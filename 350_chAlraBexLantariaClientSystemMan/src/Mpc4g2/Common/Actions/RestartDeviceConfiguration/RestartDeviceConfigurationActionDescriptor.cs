using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartDeviceConfiguration
{
    public class RestartDeviceConfigurationActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static RestartDeviceConfigurationActionDescriptor _instance;

        public static RestartDeviceConfigurationActionDescriptor Instance => _instance ?? (_instance = new RestartDeviceConfigurationActionDescriptor());

        public override string Text => DeviceCommandResources.RestartDeviceConfiguration_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.RestartDeviceConfiguration_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.RestartDeviceConfiguration_SuccessText;

        private RestartDeviceConfigurationActionDescriptor()
            : base("RestartDeviceConfiguration")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => RestartConfiguration.Execute(socket, RestartConfigurationScope.DeviceConfiguration));
        }
    }
}
