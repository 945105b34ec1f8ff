using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SetXWebConfiguration
    {
        public static void Execute(IXnpSocket tcpSocket, bool enable)
        {
            SetXWebConfigurationResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<SetXWebConfigurationResponseMessage>(new SetXWebConfigurationRequestMessage(enable), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'SetXWebConfigurationResponseMessage'.");
            }
        }
    }

    class SetXWebConfigurationRequestMessage : XnpMessage
    {
        public SetXWebConfigurationRequestMessage(bool enable)
        {
            CommandResponseId = (ushort)CommandId.SetXWebConfiguration;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, new byte[] { Convert.ToByte(enable) }));
        }
    }

    class SetXWebConfigurationResponseMessage : XnpMessage
    {
        public SetXWebConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.SetXWebConfiguration;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new SetXWebConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
