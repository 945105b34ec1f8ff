using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class SetDeviceTag
    {
        public static void Execute(IXnpSocket tcpSocket, string deviceTag)
        {
            global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.SetEsaDescription.SetEsaDescriptionResponseMessage response = tcpSocket.ExecuteRequestWithMultipleResponses<global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.SetEsaDescription.SetEsaDescriptionResponseMessage>(new SetDeviceTagRequestMessage(deviceTag), TimeSpan.Zero).Last();
            switch (response.StatusId)
            {
                case (int)XnpSuccessStatus.SUCCESS:
                    break;
                case 0x1006:
                    throw new XnpException(XnpErrorCode.Mpc4gMainServiceNoPrivilege, "No privilege to modify configuration.");
                default:
                    throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response.StatusId} received for command response 'global::ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.SetEsaDescription.SetEsaDescriptionResponseMessage'.");
            }
        }
    }

    class SetDeviceTagRequestMessage : XnpMessage
    {
        public SetDeviceTagRequestMessage(string deviceTag)
        {
            CommandResponseId = 0x3003;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(deviceTag)));
        }
    }
}
