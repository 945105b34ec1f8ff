using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SetModbusSlaveConfiguration
    {
        public static void Execute(IXnpSocket tcpSocket, byte slaveAddress)
        {
            SetModbusSlaveConfigurationResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<SetModbusSlaveConfigurationResponseMessage>(new SetModbusSlaveConfigurationRequestMessage(slaveAddress), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'SetModbusSlaveConfigurationResponseMessage'.");
            }
        }
    }

    class SetModbusSlaveConfigurationRequestMessage : XnpMessage
    {
        public SetModbusSlaveConfigurationRequestMessage(byte slaveAddress)
        {
            CommandResponseId = (ushort)CommandId.SetModbusSlaveConfiguration;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { slaveAddress }));
        }
    }

    class SetModbusSlaveConfigurationResponseMessage : XnpMessage
    {
        public SetModbusSlaveConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.SetModbusSlaveConfiguration;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new SetModbusSlaveConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
