using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SetSerialNumber
    {
        public static void Execute(IXnpSocket tcpSocket, string serialNumber)
        {
            SetSerialNumberResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<SetSerialNumberResponseMessage>(new SetSerialNumberRequestMessage(serialNumber), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'SetSerialNumberResponseMessage'.");
            }
        }
    }

    class SetSerialNumberRequestMessage : XnpMessage
    {
        public SetSerialNumberRequestMessage(string serialNumber)
        {
            CommandResponseId = (ushort)CommandId.SetSerialNumber;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(serialNumber)));
        }
    }

    class SetSerialNumberResponseMessage : XnpMessage
    {
        public SetSerialNumberResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.SetSerialNumber;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new SetSerialNumberResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
