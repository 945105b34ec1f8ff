using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ModbusSlaveConfiguration
{
    public class ModbusSlaveConfigurationActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static ModbusSlaveConfigurationActionDescriptor _instance;

        public static ModbusSlaveConfigurationActionDescriptor Instance => _instance ?? (_instance = new ModbusSlaveConfigurationActionDescriptor());

        public override string Text => DeviceCommandResources.ModbusSlaveConfiguration_DescriptorText;

        protected override string ConfirmationText => string.Empty;

        protected override string SuccessText => DeviceCommandResources.ModbusSlaveConfiguration_SuccessText;

        private ModbusSlaveConfigurationActionDescriptor()
            : base("ModbusSlaveConfiguration")
        {
        }

        private string _slaveAddress;

        protected override bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            return TryAskValue(owner, Text, string.Empty, @"^(24[0-7]|2[0-3][0-9]|1[0-9]{2}|[1-9][0-9]?)$", out _slaveAddress);
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnMainService(node, socket => SetModbusSlaveConfiguration.Execute(socket, byte.Parse(_slaveAddress)));
        }
    }
}
