using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SetDeviceTime
    {
        public static void Execute(IXnpSocket tcpSocket, XnpDateTime time)
        {
            SetDeviceTimeResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<SetDeviceTimeResponseMessage>(new SetDeviceTimeRequestMessage(time), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'SetDeviceTimeResponseMessage'.");
            }
        }
    }

    class SetDeviceTimeRequestMessage : XnpMessage
    {
        public SetDeviceTimeRequestMessage(XnpDateTime time)
        {
            CommandResponseId = (ushort)CommandId.SetDeviceTime;
            StatusId = 0;
            var data = new byte[8];
            BitConverter.GetBytes(time.SecondsSince1970).CopyTo(data, 0);
            BitConverter.GetBytes(time.NanoSeconds).CopyTo(data, 4);
            Sections.Add(new XnpSection(XnpWordSize.Word8, data));
        }
    }

    class SetDeviceTimeResponseMessage : XnpMessage
    {
        public SetDeviceTimeResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandId.SetDeviceTime;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new SetDeviceTimeResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
