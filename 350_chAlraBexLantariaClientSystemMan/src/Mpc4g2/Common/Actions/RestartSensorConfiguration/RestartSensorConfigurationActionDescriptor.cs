using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.RestartSensorConfiguration
{
    public class RestartSensorConfigurationActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static RestartSensorConfigurationActionDescriptor _instance;

        public static RestartSensorConfigurationActionDescriptor Instance => _instance ?? (_instance = new RestartSensorConfigurationActionDescriptor());

        public override string Text => DeviceCommandResources.RestartSensorConfiguration_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.RestartSensorConfiguration_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.RestartSensorConfiguration_SuccessText;

        private RestartSensorConfigurationActionDescriptor()
            : base("RestartSensorConfiguration")
        {
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => RestartConfiguration.Execute(socket, RestartConfigurationScope.SensorConfiguration));
        }
    }
}
